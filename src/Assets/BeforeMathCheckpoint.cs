/*
 * Saves a player checkpoint whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class BeforeMathCheckpoint : MonoBehaviour
{
    public PlayerController player;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) {
			player.setCheckpoint();
		}
    }
}
