// Stands in for the Unity engine: the objects, components and values the scripts use (no renderer, physics or sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var kopya = new GameObject(original.name + "(Clone)");
            kopya.components.Clear();
            foreach (var c in original.components)
            {
                // MemberwiseClone copies the started flag too, so a clone of a started behaviour
                // gets no Start, unlike in Unity.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = kopya;
                kopya.components.Add(k);
                if (k is Transform t) kopya.transform = t;
            }
            kopya.transform.position = position;
            kopya.transform.rotation = rotation;
            return kopya;
        }

        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components) if (c is T t) return t;
            return null;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeSelf);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        /// <summary>
        /// Adds v as is, ignoring rotation, unlike Unity, whose Translate moves along local axes by
        /// default.
        /// </summary>
        public void Translate(Vector3 v)
        {
            position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Resume(routine);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 totalForce;

        /// <summary>
        /// Forces are only summed, never applied or cleared; in Unity physics moves the body.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            totalForce = new Vector2(totalForce.x + force.x, totalForce.y + force.y);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class Animator : Behaviour
    {
        public string state = "";

        public void Play(string stateName) { state = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float volume = 1f;

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once a clip that
        /// does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    // Only turns about z, the one axis of this 2D game.
    public struct Quaternion
    {
        public float z;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { z = (float)Math.Sin(z * Math.PI / 360) };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }

            public void Invoke() { foreach (var l in listeners) l(); }
        }
    }
}
