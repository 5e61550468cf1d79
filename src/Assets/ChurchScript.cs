/*
 * Plays the ending dialog when the player enters this trigger while carrying the flower. The
 * player is frozen, and a timed coroutine swaps lines in the hint text. At the end the restart
 * button is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Church at the end of the game

public class ChurchScript : MonoBehaviour
{
    public Text hinttext;
    public PlayerController player;

    void OnTriggerEnter(Collider other) {
		// Entering without the flower flag does nothing.
		if (other.CompareTag("Player")&&player.flower) {

            player.freezeMe();
            StartCoroutine(churchDialog());

            }
		}


    IEnumerator churchDialog() {
        hinttext.text = "Martin: \"Oh, thank Řehoř, you were almost late! To the gas with you!\"";
        yield return new WaitForSeconds(7f);
        hinttext.text = "Martin: \"But still, thank you.\"";
        yield return new WaitForSeconds(4f);
        hinttext.text = string.Empty;
        yield return new WaitForSeconds(3f);
        hinttext.text = "Martin: \"Alice, look what I brought for you.\"";
        yield return new WaitForSeconds(6f);
        hinttext.text = "Alice: \"Oh my Řehoř, Martin! That is so nice...\"";
        yield return new WaitForSeconds(7f);
        hinttext.text = string.Empty;
        yield return new WaitForSeconds(3f);
        hinttext.text = "It looks like you made it!";
        yield return new WaitForSeconds(5f);
        hinttext.text = "Now you can press restart the game or close it by pressing 'Alt + F4'.";
        
        // The player stays frozen after the dialog, so enabling the restart button, which reloads
        // the scene, is the only way on.
        player.RestartPossible();


    }
}
