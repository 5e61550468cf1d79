/*
 * Runs the boss fight. Entering the trigger starts a coroutine that clamps the player's x range,
 * shows dialog, then fires three escalating waves of shots from the sphere. When a shot hits the
 * player, the shot script stops these coroutines and clears the shooting flag, so entering the
 * trigger again restarts the fight. Surviving every wave pushes the sphere away, releases the
 * clamp, saves a checkpoint and destroys the sphere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//script for the boss fight

public class MathewScript : MonoBehaviour
{
    public GameObject shot;
    public GameObject sphere;
    public PlayerController player;
    public Text hinttext;
    public AudioSource pew;
    /// <summary>
    /// True while the fight runs; while it is set, trigger entries do not start the dialog, and a
    /// shot hitting the player clears it.
    /// </summary>
    public bool shooting;

    private Rigidbody rb;


    // Start is called before the first frame update
    void Start()
    {
        // The sphere is both where shots spawn and the body pushed away at the end.
        rb = sphere.GetComponent<Rigidbody>();
    }

    //Dialog after the first trigger
    public IEnumerator MathewDialog() {

        player.MathPlzBlockMe();

        hinttext.text = "Mathew: \"Oh, it looks like you are in a trap now.\"";
        yield return new WaitForSeconds(6f);
        hinttext.text = "Mathew: \"(Toilet)\"";
        yield return new WaitForSeconds(1f);
        hinttext.text = "Mathew: \"And it also looks like I'm quite hungry.\"";
        yield return new WaitForSeconds(6f);
        hinttext.text = "Mathew: \"(Toilet)\"";
        yield return new WaitForSeconds(0.5f);
        hinttext.text = "Mathew: \"But because your mission is important, I will give you a chance to survive.\"";
        yield return new WaitForSeconds(7f);
        hinttext.text = "Mathew: \"(Toilet)\"";
        yield return new WaitForSeconds(0.5f);
        // From here on, trigger entries no longer start another copy of the dialog.
        shooting = true;
        // First wave has six rounds, i from 5 down to 0: the pause before each shot shrinks from 3
        // s (5*0.5+0.5) to 0.5 s, and the warning lead from 0.5 s to 0.
        for(int i = 5; i>=0; i--) {

            hinttext.text = string.Empty;
            yield return new WaitForSeconds(i*0.5f+0.5f);
            hinttext.text = "Mathew: \"Jump!\"";
            yield return new WaitForSeconds(i*0.1f);
            shoot();
            yield return new WaitForSeconds(2f);
            hinttext.text = "Mathew: \"(Toilet)\"";
            yield return new WaitForSeconds(0.5f);

            if (!shooting) {
                hinttext.text = string.Empty;
                yield break;
                }
            }

        hinttext.text = string.Empty;
        yield return new WaitForSeconds(2f);
        

        // Second wave has seven rounds of two shots 0.7 s apart: the pause falls from 2.9 s
        // (6*0.4+0.5) to 0.5 s, and the warning lead from 0.42 s to 0.
        for (int i = 6; i >= 0; i--)
        {
            yield return new WaitForSeconds(i * 0.4f + 0.5f);
            hinttext.text = "Mathew: \"Jump!\"";
            yield return new WaitForSeconds(i * 0.07f);
            for (int j = 2; j > 0; j--)
            {
                shoot();
                yield return new WaitForSeconds(0.7f);
                }

            yield return new WaitForSeconds(1.3f);
            hinttext.text = "Mathew: \"(Toilet)\"";
            yield return new WaitForSeconds(0.5f);
            hinttext.text = string.Empty;

            if (!shooting) {
                    yield break;
                }
            
            }
        
        
        yield return new WaitForSeconds(1f);
        hinttext.text = "Mathew: \"Muhahahahaha!!!\"";
        yield return new WaitForSeconds(3f);
        hinttext.text = "Mathew: \"(Toilet)\"";
        yield return new WaitForSeconds(0.5f);
        hinttext.text = string.Empty;
        yield return new WaitForSeconds(2f);


        // Third wave has eight rounds of three shots 0.4 s apart: the pause falls from 3.3 s
        // (7*0.4+0.5) to 0.5 s, and the warning lead from 0.35 s to 0.
        for (int i = 7; i >= 0; i--)
        {
            yield return new WaitForSeconds(i * 0.4f + 0.5f);
            hinttext.text = "Mathew: \"Jump!\"";
            yield return new WaitForSeconds(i * 0.05f);
            for (int j = 3; j > 0; j--)
            {
                shoot();
                yield return new WaitForSeconds(0.4f);
                }
            yield return new WaitForSeconds(1.3f);
            hinttext.text = "Mathew: \"(Toilet)\"";
            yield return new WaitForSeconds(0.5f);
            hinttext.text = string.Empty;
            
            if (!shooting) {
                yield break;
                }

        }

        yield return new WaitForSeconds(1f);
        hinttext.text = "Mathew: \"You are too good! This is embarrassing! I am moving out because of you!\"";
        yield return new WaitForSeconds(3f);
        // Pushes the sphere along positive z before it is destroyed at the end.
        rb.AddForce(new Vector3(0f,0f,30f));
        yield return new WaitForSeconds(5f);
        hinttext.text = "Mathew: \"(Toilet)\"";
        yield return new WaitForSeconds(0.5f);
        hinttext.text = string.Empty;
        player.MathPlzUnblockMe();
        // The checkpoint is saved only after the clamp is released, at the player's current
        // position.
        player.setCheckpoint();

        Destroy(sphere.gameObject);

    }
     void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")&&!shooting) {
            
            StartCoroutine(MathewDialog());

            }
		}
    
    void shoot() {
        // Each shot spawns at the sphere with a fixed rotation; its own script gives it velocity
        // along its up axis.
        Instantiate(shot,sphere.transform.position, new Quaternion(90,-90,0,0));
        pew.Play();
    }
}
