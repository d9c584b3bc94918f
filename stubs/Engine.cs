// A stand-in for the Unity engine, not the engine: it draws nothing. This is the host's side of
// it: scenes registered by name, prefabs, input for the next frame, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Code that builds each scene, by the name that LoadScene takes.</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName;
        /// <summary>The live objects of the scene; prefabs are not among them.</summary>
        public static List<GameObject> Objects = new List<GameObject>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        internal static string PendingScene;
        internal static Camera MainCamera;
        static double time;
        static List<(double due, MonoBehaviour behaviour, string method)> invokes = new List<(double, MonoBehaviour, string)>();

        /// <summary>A GameObject outside the scene, to be cloned with Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void SetAxis(string axisName, float value) => Input.Axes[axisName] = value;
        public static void PressKey(KeyCode key) => Input.Keys.Add(key);
        public static void PressMouse() => Input.Mouse = true;

        /// <summary>Replaces the scene at once: its objects and pending Invokes go.</summary>
        public static void Load(string sceneName)
        {
            foreach (GameObject Old in Objects)
                Old.live = false;
            Objects.Clear();
            invokes.Clear();
            SceneName = sceneName;
            Scenes[sceneName]();
        }

        /// <summary>One frame: Start, Update, due Invokes, then a pending scene load.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> Behaviours = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour Behaviour in Behaviours.Where(b => !b.started && b.gameObject.live))
            {
                Behaviour.started = true;
                Call(Behaviour, "Start");
            }
            foreach (MonoBehaviour Behaviour in Behaviours.Where(b => b.gameObject.live))
                Call(Behaviour, "Update");
            var Due = invokes.Where(i => i.due <= time).ToList();
            invokes.RemoveAll(i => i.due <= time);
            foreach (var Invoke in Due.Where(i => i.behaviour.gameObject.live))
                Call(Invoke.behaviour, Invoke.method);
            if (PendingScene != null)
            {
                string Name = PendingScene;
                PendingScene = null;
                Load(Name);
            }
            Input.Axes.Clear();
            Input.Keys.Clear();
            Input.Mouse = false;
        }

        internal static void Invoke(MonoBehaviour behaviour, string methodName, float seconds) =>
            invokes.Add((time + seconds, behaviour, methodName));

        static void Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo Method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
