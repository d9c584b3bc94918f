using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
public class ShowScore : MonoBehaviour
{
    public TextMeshProUGUI Output;
    // Start is called before the first frame update
    void Start()
    {
        // Releases the cursor lock from the game so the menu buttons can be clicked.
        Cursor.lockState = CursorLockMode.None;
    } 

    // Update is called once per frame
    void Update()
    {
        Output.SetText(GameManager.OutString);


        // Resets the static game state every frame on the menu so the next round starts fresh.
        GameManager.NumPeople = 0;
        GameManager.Score = 0;
        GameManager.CurPronouns = "They/Them";
    }
}
