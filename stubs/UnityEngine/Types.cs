// A plain stand-in for the Unity engine: the values, components and assets that the game calls. Nothing is
// simulated, drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
    }

    public static class Mathf
    {
        public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0, length);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;

        // From the yaw and pitch, in degrees.
        public Vector3 forward
        {
            get
            {
                float pitch = localEulerAngles.x * MathF.PI / 180, yaw = localEulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays for the clip's length in game time, and never while disabled.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playingUntil;

        public bool isPlaying => enabled && Time.time < playingUntil;

        public void Play()
        {
            if (enabled)
            {
                playingUntil = Time.time + clip.length;
            }
        }

        public void Stop() => playingUntil = 0;

        void OnDisable() => Stop();
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        string playing;

        public void CrossFade(string animation, float fadeLength) => playing = animation;

        public bool IsPlaying(string name) => name == playing;
    }

    public class Collider : Component { }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float height;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    // Keywords are global, as in Unity.
    public static class Shader
    {
        internal static readonly HashSet<string> keywords = new HashSet<string>();

        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    // Getting and setting the arrays copies them, as Unity does.
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];

        public Vector3[] vertices { get => (Vector3[])vertexArray.Clone(); set => vertexArray = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }
    }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
