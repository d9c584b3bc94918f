// A stand-in for the Unity engine and TextMesh Pro, not them: input, time, the cursor, the
// application, scene loading and the menu's UI, as far as the game calls them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Alpha1 = 49, Alpha2, Alpha3 }

    /// <summary>Answers what the host set for the current frame only.</summary>
    public static class Input
    {
        internal static Dictionary<string, float> Axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        internal static bool Mouse;

        public static float GetAxis(string axisName) => Axes.TryGetValue(axisName, out float Value) ? Value : 0;
        public static bool GetKeyDown(KeyCode key) => Keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && Mouse;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.PendingScene = sceneName;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        /// <summary>What SetText last set, for the host to read.</summary>
        public string text;

        public void SetText(string sourceText) => text = sourceText;
    }
}
