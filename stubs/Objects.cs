// A stand-in for the Unity engine, not the engine: objects, components and the few built-in
// components that the game uses. Nothing is drawn and nothing collides.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones the original's GameObject with all its components into the scene, fields copied,
        /// and returns the clone's counterpart of the original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject Source = original as GameObject ?? (original as Component).gameObject;
            GameObject Clone = new GameObject(Source.name + "(Clone)", true);
            Clone.components.Clear();
            foreach (Component Part in Source.components)
            {
                Component Copy = (Component)Part.MemberwiseClone();
                Copy.gameObject = Clone;
                Clone.components.Add(Copy);
            }
            Clone.transform = (Transform)Clone.components[0];
            Clone.transform.position = position;
            Clone.transform.rotation = rotation;
            return original is GameObject ? Clone as T : Clone.components[Source.components.IndexOf(original as Component)] as T;
        }

        /// <summary>Takes a GameObject out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            GameObject Gone = (GameObject)obj;
            Gone.live = false;
            Engine.Objects.Remove(Gone);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool live;
        public Transform transform { get; internal set; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                live = true;
                Engine.Objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T Part = new T { gameObject = this };
            components.Add(Part);
            return Part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the named method once that much game time has passed, if the object still lives.</summary>
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        /// <summary>Turns by these Euler angles in degrees about the transform's own axes.</summary>
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) =>
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
    }

    public class Camera : Component
    {
        /// <summary>The scene's camera.</summary>
        public static Camera main
        {
            get
            {
                if (Engine.MainCamera == null || !Engine.MainCamera.gameObject.live)
                    Engine.MainCamera = Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
                return Engine.MainCamera;
            }
        }
    }

    public class CharacterController : Component
    {
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    /// <summary>A sphere about its transform's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest collider that the ray enters ahead of its origin; one the origin is inside is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float Nearest = float.MaxValue;
            Vector3 Along = direction.normalized;
            foreach (GameObject Body in Engine.Objects)
            {
                Collider Shape = Body.GetComponent<Collider>();
                if (Shape == null)
                    continue;
                Vector3 ToCentre = Body.transform.position - origin;
                float Distance2 = Vector3.Dot(ToCentre, ToCentre), Middle = Vector3.Dot(ToCentre, Along);
                float Miss = Distance2 - Middle * Middle;
                float Radius2 = Shape.radius * Shape.radius;
                if (Distance2 <= Radius2 || Miss > Radius2)
                    continue;
                float Enter = Middle - System.MathF.Sqrt(Radius2 - Miss);
                if (Enter >= 0 && Enter < Nearest)
                {
                    Nearest = Enter;
                    hitInfo.transform = Body.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
