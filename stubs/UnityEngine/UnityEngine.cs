// Stand-in for the Unity engine and its Input System: no physics or rendering; the caller sends the messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 up => new Vector2(0, 1);
        public Vector2 normalized => Distance(this, default) > 0 ? this * (1 / Distance(this, default)) : this;
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
    }

    public enum ForceMode2D { Force, Impulse }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

#pragma warning disable 660, 661
    public class Object
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a?.destroyed ?? true) && (b?.destroyed ?? true);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            // Marks the object destroyed at once, unlike Unity, which destroys it after the
            // current frame's update.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                g.transform.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { layer = original.layer };
            var map = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var c in original.components)
            {
                clone.components.Add((Component)(map[c] = c.MemberwiseClone()));
            }
            foreach (var c in clone.components)
            {
                foreach (var f in c.GetType().GetFields(All))
                {
                    var v = f.GetValue(c);
                    if (v != null && map.TryGetValue(v, out var own))
                    {
                        f.SetValue(c, own);
                    }
                    else if (v is IList && !v.GetType().IsArray)
                    {
                        f.SetValue(c, Activator.CreateInstance(v.GetType(), v));
                    }
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SendMessage("Awake");
            return clone;
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>
        /// Inactive objects are found too, unlike Unity, which finds only active ones.
        /// </summary>
        public static GameObject Find(string name) => all.Find(g => g.name == name && !g.destroyed);
        /// <summary>
        /// Only flips the flag, unlike Unity, where an inactive object also stops getting Update
        /// and physics callbacks.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components)
            {
                var m = c.GetType().GetMethod(methodName, All);
                // A method that no component has is skipped silently, unlike Unity's default,
                // which logs an error when nothing receives the message.
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector2 position;
        public Vector2 up = Vector2.up;
        public Quaternion rotation;
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public Vector2 linearVelocity;
        public Vector2 totalForce;
        public Vector2 position => transform.position;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Kinematic bodies still take force here; Unity applies forces only to Dynamic bodies.
            if (bodyType == RigidbodyType2D.Static)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                // The impulse is added straight to velocity, as if mass were 1; Unity divides it
                // by the body's mass.
                linearVelocity += force;
            }
            else
            {
                totalForce += force;
            }
        }
    }

    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Component
    {
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase { Disabled, Waiting, Started, Performed, Canceled }

    public class InputAction
    {
        public struct CallbackContext
        {
            public InputActionPhase phase;
        }
    }
}
