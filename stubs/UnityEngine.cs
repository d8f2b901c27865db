// A plain stand-in for the Unity engine, which is not here: only what the player scripts call,
// and what the host needs to drive them. No physics, gravity or rendering.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class GameObject
    {
        private readonly List<object> components = new List<object>();

        public T AddComponent<T>() where T : new()
        {
            T component = new T();
            if (component is MonoBehaviour script)
            {
                script.gameObject = this;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        //Call the method, public or private, on each script of this object
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A name no script has is ignored here, unlike Unity, whose SendMessage by default
                // logs an error when no receiver is found.
                if (method != null)
                {
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Rigidbody
    {
        public Vector3 velocity;
        public bool freezeRotation;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public enum KeyCode
    {
        UpArrow, LeftArrow, RightArrow, W, A, D
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        //The host gives the keys held in the next frame
        public static void SetKeys(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        //Held now and not held in the frame before
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }

        //Held in the frame before and not held now
        public static bool GetKeyUp(KeyCode key)
        {
            return heldBefore.Contains(key) && !held.Contains(key);
        }
    }

    public class Collision
    {
    }
}
