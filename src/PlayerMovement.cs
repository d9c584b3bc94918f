/*
 * Moves this object by the horizontal and vertical input axes relative to its own facing, then
 * pins it inside a ±450 square on x and z at a fixed height.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController character;

    private float xIn;
    private float zIn;

    private float xPos;
    private float zPos;

    private float MoveSpeed = 20f;

    private float OuterLimit = 450;

    private float yPos = 2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        xIn = Input.GetAxis("Horizontal");
        zIn = Input.GetAxis("Vertical");

        Vector3 Move = transform.right * xIn + transform.forward * zIn;

        // At full input this moves 20 units per second, scaled by the frame time.
        character.Move(Move * MoveSpeed * Time.deltaTime);

        xPos = transform.position.x;
        zPos = transform.position.z;

        // A move ending at x = 452 is pulled back to 450, which matches the range GameManager
        // spawns in.
        xPos = Mathf.Clamp(xPos, -OuterLimit, OuterLimit);
        zPos = Mathf.Clamp(zPos, -OuterLimit, OuterLimit);

        // Rewriting the position after Move forces y to 2 whatever the controller did.
        transform.position = new Vector3(xPos, yPos, zPos);

    }
}
