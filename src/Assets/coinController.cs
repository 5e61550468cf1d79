/*
 * Spins the coin and, on pickup, sets the money flag, destroys itself and its first child, and
 * saves a checkpoint that includes the flag.
 */
using UnityEngine;

public class coinController : MonoBehaviour
{
    public PlayerController player;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0,0,45) * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")) {
            player.money = true;
            Destroy(transform.GetChild(0).gameObject);
            Destroy(gameObject);
            player.setCheckpoint();

        }
    }
}
