/*
 * Runs a round of the game. On start it places 50 faces at random on a ±450 square, away from this
 * object's position, and then adds one more each second until the shared count reaches 251. Every
 * frame it reads keys 1–3 to pick the active pronouns, refreshes the on-screen text, and loads the
 * Menu scene once the score reaches 50 or −50. The static fields CurPronouns, Score, NumPeople and
 * OutString are the state it shares with Target, Angry and ShowScore across scene loads. Each
 * spawned face gets its type code here, and Target and Angry compare that code against the
 * pronouns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    public TextMeshProUGUI PronounsSelected;
    public TextMeshProUGUI ShowScore;
    /// <summary>
    /// H1–H6 are spawned with type 0, the code Target and Angry match to He/Him.
    /// </summary>
    public Transform H1;
    public Transform H2;
    public Transform H3;
    public Transform H4;
    public Transform H5;
    public Transform H6;
    /// <summary>
    /// T1–T6 are spawned with type 1, the code matched to They/Them.
    /// </summary>
    public Transform T1;
    public Transform T2;
    public Transform T3;
    public Transform T4;
    public Transform T5;
    public Transform T6;
    /// <summary>
    /// S1–S6 are spawned with type 2, the code for She/Her or any other pronoun string.
    /// </summary>
    public Transform S1;
    public Transform S2;
    public Transform S3;
    public Transform S4;
    public Transform S5;
    public Transform S6;

    /// <summary>
    /// Static, so the value survives scene loads; Start sets it to They/Them, and ShowScore sets it
    /// to They/Them as well.
    /// </summary>
    public static string CurPronouns = "Pronouns";

    /// <summary>
    /// Counts every face this class has spawned. Nothing in this class lowers it and Start does not
    /// reset it; ShowScore sets it back to 0, so it caps the total for a round.
    /// </summary>
    public static int NumPeople = 0;
    /// <summary>
    /// Changed by hits on Target and Angry, +1 when correct and −3 when wrong; Update ends the
    /// round at ±50.
    /// </summary>
    public static int Score = 0;

    /// <summary>
    /// Read from this object's position before each spawn, so new faces keep their distance from
    /// it.
    /// </summary>
    private float xPlayerPos;
    private float zPlayerPos;
    private float xNewSpawn;
    /// <summary>
    /// Every face is spawned at this fixed height.
    /// </summary>
    private float yNewSpawn = 2.5f;
    private float zNewSpawn;

    private int RandomPerson;

    /// <summary>
    /// Exit flags for the retry loops that pick each spawn coordinate.
    /// </summary>
    private bool xValid;
    private bool zValid;

    /// <summary>
    /// Result text that ShowScore displays in the Menu scene; it is set to You Win or You Lose just
    /// before that scene loads.
    /// </summary>
    public static string OutString = "Pronouns";




    // Start is called before the first frame update
    void Start()
    {
        // Score is static and may still hold the previous round's value, so it is cleared here.
        Score = 0;

        CurPronouns = "They/Them";
        PronounsSelected.SetText(CurPronouns);

        xPlayerPos = transform.position.x;
        zPlayerPos = transform.position.z;

        // Places 50 faces at once and counts each one, so after a reset the timed spawner starts
        // from NumPeople = 50.
        for (int i = 0; i < 50; i++)
        {


            xValid = false;
            zValid = false;


            // Random.Range with int arguments excludes the max, so each draw is a whole number
            // from −450 to 450. Draws within 5 units of the stored x are retried; with x at 0, a
            // draw of 3 is rejected and −6 is accepted.
            while (!xValid)
            {
                xNewSpawn = Random.Range(-450, 451);

                if (Mathf.Abs(xNewSpawn - xPlayerPos) > 5)
                {
                    xValid = true;
                }
            }

            // z is tested separately, so a face must be more than 5 away on both axes, not just in
            // overall distance.
            while (!zValid)
            {
                zNewSpawn = Random.Range(-450, 451);

                if (Mathf.Abs(zNewSpawn - zPlayerPos) > 5)
                {
                    zValid = true;
                }
            }



            // Each of the 18 prefabs has a 1 in 18 chance, so each type code comes up 6 times in
            // 18.
            RandomPerson = Random.Range(0, 18);

            // Cases set the type by prefab group: 0–5 give 0, 6–11 give 1, and 12–17 give 2.
            switch (RandomPerson)
            {

                case 0:
                    // Instantiate returns the clone's Transform, and the Target on that clone
                    // receives its type right after creation, before any hit can read it.
                    Transform PH1 = Instantiate(H1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH1.GetComponent<Target>().SetType(0);
                    break;
                case 1:

                    Transform PH2 = Instantiate(H2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH2.GetComponent<Target>().SetType(0);
                    break;
                case 2:

                    Transform PH3 = Instantiate(H3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH3.GetComponent<Target>().SetType(0);
                    break;
                case 3:

                    Transform PH4 = Instantiate(H4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH4.GetComponent<Target>().SetType(0);
                    break;
                case 4:

                    Transform PH5 = Instantiate(H5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH5.GetComponent<Target>().SetType(0);
                    break;
                case 5:
                    Transform PH6 = Instantiate(H6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH6.GetComponent<Target>().SetType(0);
                    break;
                case 6:

                    Transform PT1 = Instantiate(T1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT1.GetComponent<Target>().SetType(1);
                    break;
                case 7:

                    Transform PT2 = Instantiate(T2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT2.GetComponent<Target>().SetType(1);
                    break;
                case 8:

                    Transform PT3 = Instantiate(T3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT3.GetComponent<Target>().SetType(1);
                    break;
                case 9:

                    Transform PT4 = Instantiate(T4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT4.GetComponent<Target>().SetType(1);
                    break;
                case 10:

                    Transform PT5 = Instantiate(T5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT5.GetComponent<Target>().SetType(1);
                    break;
                case 11:
                    Transform PT6 = Instantiate(T6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT6.GetComponent<Target>().SetType(1);
                    break;
                case 12:

                    Transform PS1 = Instantiate(S1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS1.GetComponent<Target>().SetType(2);
                    break;
                case 13:

                    Transform PS2 = Instantiate(S2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS2.GetComponent<Target>().SetType(2);
                    break;
                case 14:

                    Transform PS3 = Instantiate(S3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS3.GetComponent<Target>().SetType(2);
                    break;
                case 15:

                    Transform PS4 = Instantiate(S4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS4.GetComponent<Target>().SetType(2);
                    break;
                case 16:

                    Transform PS5 = Instantiate(S5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS5.GetComponent<Target>().SetType(2);
                    break;
                case 17:
                    Transform PS6 = Instantiate(S6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS6.GetComponent<Target>().SetType(2);
                    break;

            }

            // Counted once per loop pass, whichever case ran.
            NumPeople++;
        }

        // Starts the timed spawner; each SpawnPerson call schedules the next one, so it repeats
        // about once a second.
        Invoke("SpawnPerson", 1f);
    }

    // Update is called once per frame
    void Update()
    {

        // Scores at or beyond ±50 end the round. Because a miss subtracts 3, the score can jump
        // past −50, for example from −48 to −51, and the <= test still catches it.
        if(Score <= -50)
        {
            OutString = "You Lose";
            SceneManager.LoadScene("Menu");
        }

        if (Score >= 50)
        {
            OutString = "You Win";
            SceneManager.LoadScene("Menu");
        }


        // GetKeyDown is true only on the frame a key goes down. If several keys go down together,
        // the later checks win, so 3 overrides 2, and 2 overrides 1.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            CurPronouns = "She/Her";
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            CurPronouns = "They/Them";
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            CurPronouns = "He/Him";
        }

        // Both text fields are rewritten every frame rather than only when the values change.
        PronounsSelected.SetText(CurPronouns);

        ShowScore.SetText(Score.ToString());
    }

    /// <summary>
    /// Adds one face per call at a fresh random spot, using the same placement rule and prefab
    /// choice as Start.
    /// </summary>
    void SpawnPerson()
    {
        // Spawns only while fewer than 251 faces have been made, so with 50 from Start up to 201
        // more arrive here.
        if (NumPeople < 251)
        {

            // The position is read again on each call because this object may have moved since the
            // last spawn.
            xPlayerPos = transform.position.x;
            zPlayerPos = transform.position.z;

            xValid = false;
            zValid = false;


            while (!xValid)
            {
                xNewSpawn = Random.Range(-450, 451);

                if (Mathf.Abs(xNewSpawn - xPlayerPos) > 5)
                {
                    xValid = true;
                }
            }

            while (!zValid)
            {
                zNewSpawn = Random.Range(-450, 451);

                if (Mathf.Abs(zNewSpawn - zPlayerPos) > 5)
                {
                    zValid = true;
                }
            }

            // Same 1 in 18 prefab draw and type mapping as in Start.
            RandomPerson = Random.Range(0, 18);

            switch (RandomPerson)
            {

                case 0:
                    Transform PH1 = Instantiate(H1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH1.GetComponent<Target>().SetType(0);
                    break;
                case 1:

                    Transform PH2 = Instantiate(H2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH2.GetComponent<Target>().SetType(0);
                    break;
                case 2:

                    Transform PH3 = Instantiate(H3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH3.GetComponent<Target>().SetType(0);
                    break;
                case 3:

                    Transform PH4 = Instantiate(H4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH4.GetComponent<Target>().SetType(0);
                    break;
                case 4:

                    Transform PH5 = Instantiate(H5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH5.GetComponent<Target>().SetType(0);
                    break;
                case 5:
                    Transform PH6 = Instantiate(H6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PH6.GetComponent<Target>().SetType(0);
                    break;
                case 6:

                    Transform PT1 = Instantiate(T1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT1.GetComponent<Target>().SetType(1);
                    break;
                case 7:

                    Transform PT2 = Instantiate(T2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT2.GetComponent<Target>().SetType(1);
                    break;
                case 8:

                    Transform PT3 = Instantiate(T3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT3.GetComponent<Target>().SetType(1);
                    break;
                case 9:

                    Transform PT4 = Instantiate(T4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT4.GetComponent<Target>().SetType(1);
                    break;
                case 10:

                    Transform PT5 = Instantiate(T5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT5.GetComponent<Target>().SetType(1);
                    break;
                case 11:
                    Transform PT6 = Instantiate(T6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PT6.GetComponent<Target>().SetType(1);
                    break;
                case 12:

                    Transform PS1 = Instantiate(S1, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS1.GetComponent<Target>().SetType(2);
                    break;
                case 13:

                    Transform PS2 = Instantiate(S2, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS2.GetComponent<Target>().SetType(2);
                    break;
                case 14:

                    Transform PS3 = Instantiate(S3, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS3.GetComponent<Target>().SetType(2);
                    break;
                case 15:

                    Transform PS4 = Instantiate(S4, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS4.GetComponent<Target>().SetType(2);
                    break;
                case 16:

                    Transform PS5 = Instantiate(S5, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS5.GetComponent<Target>().SetType(2);
                    break;
                case 17:
                    Transform PS6 = Instantiate(S6, new Vector3(xNewSpawn, yNewSpawn, zNewSpawn), Quaternion.identity);
                    PS6.GetComponent<Target>().SetType(2);
                    break;

            }

            // This count is what eventually stops spawning at the 251 cap.
            NumPeople++;
        }

        // Rescheduling sits outside the cap check, so the one-second timer keeps firing after
        // spawning stops, adding nothing.
        Invoke("SpawnPerson", 1f);
    }
}
