using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Menu and MainScene scenes and their prefabs, built in code as the editor held them. There is
/// no art: the prefabs have no visuals.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["MainScene"] = MainScene;
    }

    static void Menu()
    {
        new GameObject("Title").AddComponent<ShowScore>().Output = new GameObject("Title text").AddComponent<TextMeshProUGUI>();
        GameObject StartButton = new GameObject("Start");
        StartButton.AddComponent<Button>().onClick.AddListener(StartButton.AddComponent<StartClick>().StartGame);
        GameObject ExitButton = new GameObject("Exit");
        ExitButton.AddComponent<Button>().onClick.AddListener(ExitButton.AddComponent<ExitClick>().ExitGame);
    }

    static void MainScene()
    {
        GameObject PlayerObject = new GameObject("Player");
        PlayerObject.transform.position = new Vector3(0, 2, 0);
        PlayerObject.AddComponent<Camera>();
        CharacterController Character = PlayerObject.AddComponent<CharacterController>();
        PlayerObject.AddComponent<PlayerMovement>().character = Character;
        PlayerObject.AddComponent<PlayerView>();
        PlayerObject.AddComponent<Player>();
        GameManager Manager = PlayerObject.AddComponent<GameManager>();
        Manager.PronounsSelected = new GameObject("Pronouns").AddComponent<TextMeshProUGUI>();
        Manager.ShowScore = new GameObject("Score").AddComponent<TextMeshProUGUI>();

        Transform HappyFace = Engine.Prefab("Happy").AddComponent<Happy>().transform;
        // H1..H6, T1..T6 and S1..S6: a person about a unit in radius, so the camera's ray at height
        // 2 hits one standing at 2.5, with an angry face that turns back into the same person.
        foreach (char Group in "HTS")
        {
            for (int i = 1; i <= 6; i++)
            {
                GameObject Person = Engine.Prefab($"{Group}{i}");
                Person.AddComponent<Collider>().radius = 1;
                Target Neutral = Person.AddComponent<Target>();
                GameObject AngryFace = Engine.Prefab($"Angry {Group}{i}");
                AngryFace.AddComponent<Collider>().radius = 1;
                AngryFace.AddComponent<Angry>().NeutralFace = Person.transform;
                Neutral.HappyFace = HappyFace;
                Neutral.AngryFace = AngryFace.transform;
                typeof(GameManager).GetField(Person.name).SetValue(Manager, Person.transform);
            }
        }
    }
}
