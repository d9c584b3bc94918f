/*
 * Target faces each carry a pronoun type code and turn with the main camera every frame. IsHit
 * scores the hit against the current pronouns. On a match the face becomes a happy face; otherwise
 * it becomes an angry face that keeps the same type.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    public Transform HappyFace;
    public Transform AngryFace;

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

        // These codes match GameManager's spawn groups: H prefabs get 0, T prefabs 1 and S prefabs
        // 2. Any pronoun string other than He/Him or They/Them counts as 2.
        if(GameManager.CurPronouns == "He/Him")
        {
            CorrectPC = 0;
        }
        else if(GameManager.CurPronouns == "They/Them")
        {
            CorrectPC = 1;
        }
        else
        {
            CorrectPC = 2;
        }

        if(type == CorrectPC)
        {
            GameManager.Score++;
            //Happy Face
            Instantiate(HappyFace, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            // The Happy face spawned above removes itself after three seconds.
            Destroy(this.gameObject);
            
        }
        else
        {
            GameManager.Score -= 3;
            //Angry Face
            Transform Angry = Instantiate(AngryFace, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            // Passing the type on lets the Angry face judge the next hit against the same code.
            Angry.GetComponent<Angry>().SetType(type);
            Destroy(this.gameObject);
        }
    }
}
