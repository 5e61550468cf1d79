using UnityEngine;
using UnityEngine.UI;

public class hintController : MonoBehaviour
{
    public string displayedText;
    public Text HintText;

    // Start is called before the first frame update
    void Start()
    {
        // Every hint object clears the shared Text on start.
        HintText.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so the speed is in degrees per second.
        transform.Rotate(new Vector3(10,40,10) * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) {
            HintText.text = displayedText;

        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Leaving always clears the shared Text, even if a dialog has written to it since.
            HintText.text = string.Empty;

        }
    }
}
