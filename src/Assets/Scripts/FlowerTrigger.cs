/*
 * When an object tagged Player enters this trigger, it sets the player's flower flag, saves a
 * checkpoint and destroys the linked tree.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlowerTrigger : MonoBehaviour {

    public PlayerController player;
    public GameObject tree;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.flower = true;
            player.setCheckpoint();
            Destroy(tree.gameObject);
        }
    }
}
