// Stands in for the Unity engine, which cannot run here: only the members that src/ and example/ call.
// Objects are roots (no parents), there is no sound device, renderer or editor view, and the host
// (example/) sends the messages, gives the keys held and loads the scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute { }

    public enum Space { Self }

    public enum KeyCode { A, D, F, R, S, T, U, W, Y }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 V => new(x, y, z);
        public static Vector3 up => new(0, 1, 0);
        public float magnitude => V.Length();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.V + b.V);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.V - b.V);
        public static Vector3 operator *(Vector3 a, float d) => new(a.V * d);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.V * b.V);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(N.Vector3.Lerp(a.V, b.V, Math.Clamp(t, 0, 1)));
        public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        internal N.Quaternion Q;
        internal Quaternion(N.Quaternion q) { Q = q; }
        // Turns about Z, then X, then Y, as CreateFromYawPitchRoll does.
        public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.Q * b.Q);
        public static Vector3 operator *(Quaternion q, Vector3 v) => new(N.Vector3.Transform(v.V, q.Q));
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.Q, b.Q, Math.Clamp(t, 0, 1)));

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            var f = N.Vector3.Normalize(forward.V);
            var r = N.Vector3.Normalize(N.Vector3.Cross(up.V, f));
            var u = N.Vector3.Cross(f, r);
            return new(N.Quaternion.CreateFromRotationMatrix(new(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        // Undoes Euler from the rotation matrix: x from an arcsine, y and z from arctangents.
        public Vector3 eulerAngles => new(
            Deg(MathF.Asin(Math.Clamp(2 * (Q.W * Q.X - Q.Y * Q.Z), -1, 1))),
            Deg(MathF.Atan2(2 * (Q.X * Q.Z + Q.W * Q.Y), 1 - 2 * (Q.X * Q.X + Q.Y * Q.Y))),
            Deg(MathF.Atan2(2 * (Q.X * Q.Y + Q.W * Q.Z), 1 - 2 * (Q.X * Q.X + Q.Z * Q.Z))));

        const float Rad = MathF.PI / 180;
        static float Deg(float radians) => (radians / Rad % 360 + 360) % 360;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
    }

    public class GameObject
    {
        public string tag;
        public Transform transform;
        readonly List<Component> components = new();

        public GameObject() { transform = AddComponent<Transform>(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, public or private, with or without the argument, on each component.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A message no component has is silently skipped here; Unity's SendMessage reports
                // an error by default when nothing receives it.
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new(N.Quaternion.Identity);
        public Vector3 localScale = new(1, 1, 1);
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(point, localScale);
        /// <summary>
        /// relativeTo is ignored, so every move is along the object's own axes, as Space.Self is in
        /// Unity.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += rotation * translation;
        public void Rotate(Vector3 eulers, Space relativeTo) => rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 worldCenterOfMass => transform.position + transform.rotation * centerOfMass;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 impulse;
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        float _volume = 1;
        bool paused;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float volume { get => _volume; set => _volume = Math.Clamp(value, 0, 1); }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, since nothing is played; in Unity a clip that
        /// does not loop ends by itself.
        /// </summary>
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() => isPlaying = paused = false;
        public void Pause() { paused |= isPlaying; isPlaying = false; }
        public void UnPause() { isPlaying |= paused; paused = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), last = new();

        // Called by the host once a frame with the keys held in it.
        public static void Hold(IEnumerable<KeyCode> keys) { last = held; held = new(keys); }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts 0.02 s here, in Update as in FixedUpdate; in Unity only FixedUpdate
        /// sees a fixed step.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Application
    {
        public static bool quitting;
        public static void Quit() => quitting = true;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine($"gizmo: {color} sphere at {center}, radius {radius}");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index last asked for; the host loads it.
        public static int sceneBuildIndex;
        /// <summary>
        /// Unity loads the scene at the next frame; here the host loads it only once the typed
        /// line's frames are done.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => SceneManager.sceneBuildIndex = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
