/*
 * On each left-click, casts a ray ahead from the main camera and passes the hit to whichever face
 * component the struck collider carries.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
  
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit Click;
        if(Input.GetMouseButtonDown(0))
        {
            // The ray follows the camera's forward direction rather than the mouse pointer, with
            // no length limit.
            if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out Click))
            {

                // Target is checked first; an object with neither component is ignored.
                if(Click.transform.GetComponent<Target>() != null)
                {
                    Click.transform.GetComponent<Target>().IsHit();
                }
                else if(Click.transform.GetComponent<Angry>() != null)
                {
                    Click.transform.GetComponent<Angry>().IsHit();
                }
            }
        }
    }
}
