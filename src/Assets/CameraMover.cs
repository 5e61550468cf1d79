using UnityEngine;

public class CameraMover : MonoBehaviour
{
    public Transform player;
    private Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        offset = transform.position - player.transform.position;
    }

    /// <summary>
    /// Runs after all Update calls, so the camera keeps the offset captured in Start.
    /// </summary>
    private void LateUpdate() {
        transform.position = player.position + offset;
    }
}
