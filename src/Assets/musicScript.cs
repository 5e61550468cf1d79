using UnityEngine;
using UnityEngine.UI;

public class musicScript : MonoBehaviour
{
    public AudioSource musicS;

    public Text buttonText;

    bool music;

    void Start() {
        music = false;
        buttonText.text = "Music off";
    }
    public void musicButton() {

        bool music_on, music_off;

        music_on = true;
        music_off = false;

        if (music == music_on) {
            musicS.Stop();
            buttonText.text = "Music off";
            music = false;
        }

        else if (music == music_off) {
            musicS.Play();  
            music = true;
            buttonText.text = "Music on";
        }
    }
}
