/*
 * Moves a boss shot along its up axis. A hit on the player sends the player back to the
 * checkpoint, removes the clamp, stops the boss coroutines and clears shooting so the fight can
 * restart.
 */
using UnityEngine;

public class shotMover : MonoBehaviour
{
    public float speed;

    private MathewScript mathew;
    private PlayerController player;

    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        player = GameObject.Find("Player").GetComponent<PlayerController>();
        mathew = GameObject.Find("TriggerMat").GetComponent<MathewScript>();
        rb.velocity = transform.up*speed; 
    }


    private void OnCollisionEnter(Collision other) {
        // Hits on Mathew-tagged objects leave the shot intact; any other collision destroys it.
        if (!other.gameObject.CompareTag("Mathew")) {
            if (other.gameObject.CompareTag("Player")) {

                player.loadCheckpoint();
                mathew.StopAllCoroutines();
                mathew.hinttext.text = string.Empty;
                player.MathPlzUnblockMe();
                mathew.shooting = false;
            }
        
        Destroy(gameObject);
        }
    }



}
