/*
 * Shows a fixed hint while the player touches this solid block and clears the hint text when
 * contact ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class blockTextScript : MonoBehaviour
{
    public Text Hinttext;

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player")) {
            Hinttext.text = "Lada isn't high enough so she won't let you to go here";
        }
    }

    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.CompareTag("Player")) {
            Hinttext.text = string.Empty;
        }
    }

}
