using UnityEngine;

/// <summary>
/// Face shown after a correct click. It lasts three seconds.
/// </summary>
public class Happy : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Removes itself 3 seconds after it appears.
        Invoke("Die", 3f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.up,
            Camera.main.transform.rotation * Vector3.back);
    }

    private void Die()
    {
        Destroy(this.gameObject);
    }
}
