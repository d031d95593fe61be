// A stand-in for the Unity engine, which these machines lack. It holds only what the scripts in src/
// and the example's scene set-up call, written from those calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public static readonly Vector3 up = new Vector3(0, 1, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", x, y, z);
        }
    }

    /// <summary>
    /// Rotations are not kept, so this only marks the one that the scripts pass.
    /// </summary>
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public static readonly Color green = new Color(0, 1, 0, 1);
        public static readonly Color red = new Color(1, 0, 0, 1);
        public static readonly Color black = new Color(0, 0, 0, 1);
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Returns min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The inspector's slider range for a field. There is no inspector here, so nothing reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject into the scene at position: a new object of the same name with its own
        /// components of the same types.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name);
            foreach(Component component in source.components)
            {
                if(!(component is Transform))
                    copy.AddComponent(component.GetType());
            }
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects in the scene, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            scene.Add(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach(Component component in components)
            {
                if(component is T)
                    return (T)component;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            return scene.Find(gameObject => gameObject.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Component
    {
        public float orthographicSize;

        /// <summary>
        /// The camera of the first object in the scene tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.scene.Find(gameObject => gameObject.tag == "MainCamera").GetComponent<Camera>(); }
        }
    }
}
