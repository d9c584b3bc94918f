/*
 * Angry faces that replace a Target after a wrong hit. Each frame the face turns with the main
 * camera. IsHit compares the stored type with the code for the current pronouns and, on a match,
 * swaps itself for a neutral Target.
 */
using UnityEngine;

public class Angry : MonoBehaviour
{
    public Transform NeutralFace;

    private int type;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.up,
            Camera.main.transform.rotation * Vector3.back);
    }

    public void SetType(int Type)
    {
        type = Type;
        
    }
    public void IsHit()
    {

        int CorrectPC;

        // He/Him maps to 0 and They/Them to 1; any other string, including She/Her, maps to 2, the
        // same codes GameManager gives each prefab group.
        if (GameManager.CurPronouns == "He/Him")
        {
            CorrectPC = 0;
        }
        else if (GameManager.CurPronouns == "They/Them")
        {
            CorrectPC = 1;
        }
        else
        {
            CorrectPC = 2;
        }

        if (type == CorrectPC)
        {
            GameManager.Score++;
            Transform Neutral = Instantiate(NeutralFace, new Vector3(transform.position.x,transform.position.y,transform.position.z), Quaternion.identity);
            Neutral.GetComponent<Target>().SetType(type);
            Destroy(this.gameObject);
        }
        else
        {
            // A miss costs 3 and leaves this face in place, so it can be hit again.
            GameManager.Score -= 3;
        }
    }
}
