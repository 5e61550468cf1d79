/*
 * Drives a two-stage quest at a house trigger. Entering without the advice flag plays a dialog
 * that sets that flag and saves a checkpoint. Entering later with the money flag plays a second
 * dialog that spends the money, destroys the blocking object and saves again. With advice but no
 * money, entering does nothing. Both dialogs freeze the player until control is handed back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Script for lada

public class WeedHouseScript : MonoBehaviour
{
    public Text HintText;
    public PlayerController player;

    /// <summary>
    /// Obstacle removed once the money is handed over.
    /// </summary>
    public GameObject block;
    
    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")) {

            // Advice is checked first, so money collected before hearing the advice does not open
            // the way yet.
            if (!player.advice) {

                StartCoroutine(adviceDialog());

                }
            else if (player.money) {

                StartCoroutine(openingWayDialog());

                }

            }
        }

    IEnumerator adviceDialog() {
        player.freezeMe();

        HintText.text = "Lada: \"Hah, you didn't expect this, right?\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"I heard that you are looking for some kind of a flower, aren't you?\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"I know where it is, but I won't tell ya for free.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"You have to bring me some money so I can buy more weed.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"I think some money is hidden somewhere really hiiiigh.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"There is a weird man guarding it.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"He says that Řehoř is the only god and Měchýř is his prophet.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"Good luck and return soon, becausje I rearlkhly neeyd tthjasbat weejhbf n fdj...\"";
        yield return new WaitForSeconds(4f);

        // The player is released and the checkpoint saved four seconds before the last line
        // clears, so the player can move while it is still shown.
        player.unfreezeMe();
        player.advice = true;
        player.setCheckpoint();

        yield return new WaitForSeconds(4f);
        HintText.text = string.Empty;

        

    }

    IEnumerator openingWayDialog() {
        player.freezeMe();
        // Clearing money at the start stops a second entry from starting this dialog again while
        // it runs.
        player.money = false;

        HintText.text = "Lada: \"Oh, thank Řehoř you are back!\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"I had to eat Chinese candies.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"asdasdf\"";
        yield return new WaitForSeconds(1f);
        HintText.text = "Lada: \"asdasd\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"asdas\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"asda\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"asd\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"as\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"a\"";
        yield return new WaitForSeconds(1f);
        HintText.text = "Lada: \"aa\"";
        yield return new WaitForSeconds(0.5f);
        HintText.text = "Lada: \"aaa\"";
        yield return new WaitForSeconds(1f);
        HintText.text = "Lada: \"Now I can finally buy more weeeeeeed!!!\"";
        yield return new WaitForSeconds(6f);
        HintText.text = "Lada: \"Thanks madn, I relllay apprecisaisdjte itg.\"";
        yield return new WaitForSeconds(7f);
        HintText.text = "Lada: \"Ohh, anda yiou canjn fojnd taht flowrew byu guing righh.\"";
        yield return new WaitForSeconds(10f);
        HintText.text = "Lada: \"But it ids kinda biigfidjggijdj...\"";
        yield return new WaitForSeconds(7f);
        HintText.text = string.Empty;

        // Destroying the block opens the path, and the checkpoint saved next stores money as
        // false.
        Destroy(block.gameObject);
        player.unfreezeMe();
        player.setCheckpoint();

    }
}
