/*
 * Toggles background music from a UI button and keeps the button label in step; music starts off.
 */
using UnityEngine;
using UnityEngine.UI;

public class musicScript : MonoBehaviour
{
    public AudioSource musicS;

    public Text buttonText;

    /// <summary>
    /// Tracks playback only through this script's own toggling.
    /// </summary>
    bool music;

    void Start() {
        music = false;
        buttonText.text = "Music off";
    }
    public void musicButton() {

        if (music) {
            musicS.Stop();
            buttonText.text = "Music off";
            music = false;
        }

        else {
            musicS.Play();  
            music = true;
            buttonText.text = "Music on";
        }
    }
}
