using UnityEngine;

public class PlayerView : MonoBehaviour
{
    /// <summary>
    /// Degrees per second per unit of mouse axis input. Only yaw is applied.
    /// </summary>
    private float MouseSpeed = 100f;


    // Start is called before the first frame update
    void Start()
    {
        // Locks the cursor at screen centre so Player's camera-forward ray matches the view.
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {

        float MouseHorizontal = Input.GetAxis("Mouse X") * MouseSpeed * Time.deltaTime;

        transform.Rotate(Vector3.up * MouseHorizontal);
    }
}
