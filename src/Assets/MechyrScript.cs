/*
 * Starts a dialog whenever the player enters while the mechyr flag is clear. The player stays
 * frozen through the lines and a silent pause, then the flag is set and a checkpoint saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


//Script to dialog with mechyr
public class MechyrScript : MonoBehaviour
{
    private PlayerController playerScript;

    public Text HintText;
    public PlayerController player;

    void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")&&!player.mechyr) {
            StartCoroutine(MechyrDialog());
            }

		}

    IEnumerator MechyrDialog() {
        player.freezeMe();


        HintText.text = "膀胱: \"ようこそ、ベローズ。\"";
        yield return new WaitForSeconds(5f);
        HintText.text = "膀胱: \"グレゴリーは唯一の神であると膀胱は彼の預言者です。\"";
        yield return new WaitForSeconds(8f);
        HintText.text = "膀胱: \"私たちの沈黙グレゴリーの15秒は強力してみましょう。\"";
        yield return new WaitForSeconds(8f);
        HintText.text = string.Empty;
        // The 15-second empty pause keeps the player frozen with no text before control returns.
        yield return new WaitForSeconds(15);
        player.unfreezeMe();
        player.mechyr = true;
        // The flag is set before saving, so it becomes part of the checkpoint and survives later
        // reloads.
        player.setCheckpoint();
        HintText.text = "膀胱: \"企業。\"";
        yield return new WaitForSeconds(5f);
        HintText.text = string.Empty;
        

    }

}
