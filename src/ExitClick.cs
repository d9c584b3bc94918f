/*
 * Quits the running application whenever its public ExitGame method is called.
 */
using UnityEngine;

public class ExitClick : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}
