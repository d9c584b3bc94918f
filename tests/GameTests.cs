/*
 * Drives the game through the stub engine much as the console program does: scenes are registered,
 * one is loaded, 0.02-second frames are stepped, and each frame's keys, clicks or axes are set in
 * the frame callback. The helpers find components among the live objects, place a chosen person
 * straight ahead, and read a private "type" field by reflection to pick the right or wrong number
 * key. Tests also write GameManager's static fields directly to reach the start-of-round,
 * end-of-round or spawn-limit states quickly, then check the scene, its texts and those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One job a test, through the scenes that example/ builds and frames stepped as the program steps
/// them. The engine's state is static, so these run one at a time in one class.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the scenes are registered again before every
    /// one.
    /// </summary>
    public GameTests() => Scenes.Register();

    static void Frames(int count, Action input = null)
    {
        for (int i = 0; i < count; i++)
        {
            input?.Invoke();
            Engine.Step(0.02f);
        }
    }

    /// <summary>
    /// One frame follows the load so the new objects run Start.
    /// </summary>
    static void Open(string scene)
    {
        Engine.Load(scene);
        Frames(1);
    }

    /// <summary>
    /// The click runs outside any frame; a scene it requests loads only at the end of the next
    /// Step.
    /// </summary>
    static void Press(string button) => Engine.Objects.First(o => o.name == button).GetComponent<Button>().onClick.Invoke();

    /// <summary>From the menu, as a player starts a round: the Start button and two frames.</summary>
    static void Round()
    {
        Open("Menu");
        Press("Start");
        // The first frame ends by loading MainScene, and the second runs Start on its objects.
        Frames(2);
    }

    static IEnumerable<T> All<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null);
    static string Text(string name) => Engine.Objects.First(o => o.name == name).GetComponent<TextMeshProUGUI>().text;
    static int TypeOf(object face) => (int)face.GetType().GetField("type", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(face);
    static void Key(KeyCode key) => Frames(1, () => Engine.PressKey(key));
    static void Click() => Frames(1, Engine.PressMouse);
    static void Turn(float degrees) => Frames(1, () => Engine.SetAxis("Mouse X", degrees / (100 * 0.02f)));
    // Key 3 is type 0 (He/Him), key 2 type 1, key 1 type 2.
    static KeyCode Right(int type) => KeyCode.Alpha3 - type;
    /// <summary>
    /// Wrong moves to the next type modulo 3, so for type 2 it gives type 0's key, Alpha3, and it
    /// never matches Right.
    /// </summary>
    static KeyCode Wrong(int type) => KeyCode.Alpha3 - (type + 1) % 3;

    /// <summary>Stands a person of that type from the crowd this far straight ahead of the camera.</summary>
    static Target Ahead(int type, float distance = 20)
    {
        // The |x| > 5 filter skips anyone already put ahead while the view faces +z, since their x
        // is 0, so a second call picks someone else.
        Target Person = All<Target>().First(t => TypeOf(t) == type && Mathf.Abs(t.transform.position.x) > 5);
        // The position is measured from the origin rather than from the camera, so it is straight
        // ahead only while the camera stays above x = z = 0.
        Person.transform.position = Camera.main.transform.forward * distance + new Vector3(0, 2.5f, 0);
        return Person;
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

    [Fact]
    public void MenuShowsTheResultUnlocksTheCursorAndResetsTheRound()
    {
        (GameManager.OutString, GameManager.NumPeople, GameManager.Score, GameManager.CurPronouns) = ("You Win", 9, 7, "He/Him");
        Cursor.lockState = CursorLockMode.Locked;
        Open("Menu");
        Assert.Equal("You Win", Text("Title text"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal((0, 0, "They/Them"), (GameManager.NumPeople, GameManager.Score, GameManager.CurPronouns));
    }

    [Fact]
    public void StartLoadsTheGameAndExitQuits()
    {
        Open("Menu");
        Press("Start");
        Frames(1);
        Assert.Equal("MainScene", Engine.SceneName);
        Open("Menu");
        // QuitRequested is static and stays set across tests, so it is cleared first.
        Engine.QuitRequested = false;
        Press("Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void RoundStartsWithFiftyPeopleAwayFromThePlayer()
    {
        GameManager.Score = 7;
        Round();
        Assert.Equal(("They/Them", "0"), (Text("Pronouns"), Text("Score")));
        Assert.Equal(50, All<Target>().Count());
        foreach (Target Person in All<Target>())
        {
            Vector3 At = Person.transform.position;
            Assert.True(Mathf.Abs(At.x) > 5 && Mathf.Abs(At.z) > 5 && At.y == 2.5f, $"{At}");
            Assert.InRange(At.x, -450, 450);
            Assert.InRange(At.z, -450, 450);
            Assert.Equal("HTS".IndexOf(Person.gameObject.name[0]), TypeOf(Person));
        }
    }

    [Fact]
    public void OneMorePersonEachSecondUpTo251()
    {
        Round();
        // With the two frames from Round, 57 frames (1.14 s) of MainScene have run: past one
        // second, short of two.
        Frames(55);
        Assert.Equal(51, All<Target>().Count());
        // With the count set to 250, three more seconds add only one person.
        GameManager.NumPeople = 250;
        Frames(150);
        Assert.Equal(52, All<Target>().Count());
        Assert.Equal(251, GameManager.NumPeople);
    }

    [Fact]
    public void NumberKeysSelectPronouns()
    {
        Round();
        Key(KeyCode.Alpha1);
        Assert.Equal("She/Her", Text("Pronouns"));
        Key(KeyCode.Alpha3);
        Assert.Equal("He/Him", Text("Pronouns"));
        Key(KeyCode.Alpha2);
        Assert.Equal("They/Them", Text("Pronouns"));
    }

    [Fact]
    public void RightPronounsLeaveAHappyFaceForThreeSeconds()
    {
        Round();
        Target Person = Ahead(1);
        Key(Right(TypeOf(Person)));
        Click();
        Assert.Equal("1", Text("Score"));
        Assert.DoesNotContain(Person.gameObject, Engine.Objects);
        Near(Person.transform.position, All<Happy>().Single().transform.position);
        // 2.9 s still shows the happy face; 3.1 s does not.
        Frames(145);
        Assert.Single(All<Happy>());
        Frames(10);
        Assert.Empty(All<Happy>());
    }

    [Fact]
    public void WrongPronounsLeaveAnAngryFaceThatTheRightOnesPutRight()
    {
        Round();
        Target Person = Ahead(2);
        int Type = TypeOf(Person);
        Key(Wrong(Type));
        Click();
        Assert.Equal("-3", Text("Score"));
        Angry Face = All<Angry>().Single();
        Assert.Equal(Type, TypeOf(Face));
        // Clicking the angry face with the wrong pronouns costs another 3; the right ones earn 1
        // and bring the person back where Ahead put it, at x = 0.
        Click();
        Assert.Equal("-6", Text("Score"));
        Assert.Single(All<Angry>());
        Key(Right(Type));
        Click();
        Assert.Equal("-5", Text("Score"));
        Assert.Empty(All<Angry>());
        Assert.Equal(Type, TypeOf(All<Target>().Single(t => t.transform.position.x == 0)));
    }

    [Fact]
    public void FiftyWinsAndMinusFiftyLoses()
    {
        Round();
        GameManager.Score = 50;
        // A requested scene loads at the end of a frame and starts on the next, so two frames are
        // stepped.
        Frames(2);
        Assert.Equal(("Menu", "You Win"), (Engine.SceneName, Text("Title text")));
        Round();
        GameManager.Score = -50;
        Frames(2);
        Assert.Equal(("Menu", "You Lose"), (Engine.SceneName, Text("Title text")));
    }

    [Fact]
    public void PlayerMovesTwentyUnitsASecondInsideTheSquare()
    {
        Round();
        Turn(90);
        // After turning to face +x, 50 frames (one second) at full Vertical travel 20 units.
        Frames(50, () => Engine.SetAxis("Vertical", 1));
        Near(new Vector3(20, 2, 0), Camera.main.transform.position);
        // Starting 5 units from the corner at height 7, one diagonal second would overshoot, so
        // the test expects the player held at ±450 and at height 2.
        Camera.main.transform.position = new Vector3(445, 7, -445);
        Frames(50, () =>
        {
            Engine.SetAxis("Horizontal", 1);
            Engine.SetAxis("Vertical", 1);
        });
        Near(new Vector3(450, 2, -450), Camera.main.transform.position);
    }

    [Fact]
    public void MouseTurnsTheViewWithTheCursorLocked()
    {
        Round();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Turn(90);
        Near(new Vector3(1, 0, 0), Camera.main.transform.forward);
    }

    [Fact]
    public void PeopleAndFacesTurnToTheCamera()
    {
        Round();
        Turn(30);
        Target Glad = Ahead(0);
        Key(Right(TypeOf(Glad)));
        Click();
        Target Cross = Ahead(2);
        Key(Wrong(TypeOf(Cross)));
        Click();
        Frames(1);
        Quaternion View = Camera.main.transform.rotation;
        // Only nine frames have passed, before any spawn, so the 50 are the crowd with the two
        // clicked people changed into faces.
        List<Transform> Faces = All<Target>().Concat<Component>(All<Happy>()).Concat(All<Angry>()).Select(c => c.transform).ToList();
        Assert.Equal(50, Faces.Count);
        foreach (Transform Face in Faces)
        {
            Near(View * Vector3.up, Face.forward);
            Near(View * Vector3.back, Face.rotation * Vector3.up);
        }
    }

    [Fact]
    public void ClickHitsOnlyTheNearestOneAhead()
    {
        Round();
        // With no one ahead, the click changes neither the score nor the crowd.
        Click();
        Assert.Equal(("0", 50), (Text("Score"), All<Target>().Count()));
        Target Far = Ahead(1);
        Key(Wrong(TypeOf(Far)));
        Click();
        // Wrong pronouns on the far person cost 3, then the near one ahead on the same line earns
        // 1 and shields the angry face behind it, giving −2.
        Target Near = Ahead(2, 10);
        Key(Right(TypeOf(Near)));
        Click();
        Assert.Equal("-2", Text("Score"));
        Assert.Single(All<Angry>());
        Assert.Single(All<Happy>());
    }
}
