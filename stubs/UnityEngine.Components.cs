// Stand-in for Unity's built-in components and assets (UnityEngine): the fields and properties the
// game sets or reads. Nothing is drawn or simulated; audio prints what it plays.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        /// <summary>Host member: a named placeholder material.</summary>
        public Material(string name) => this.name = name;
    }

    public class AudioClip : Object
    {
        /// <summary>Host member: a named placeholder clip.</summary>
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        public void Play() => Console.WriteLine("Audio " + name + " plays " + clip?.name);
        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("Audio " + name + " plays " + oneShot?.name + " once");

        internal override void Activated()
        {
            awoken = true;
            if (playOnAwake) Play();
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static float ambientIntensity = 1f;
        public static Color ambientSkyColor;

        internal static void Reset()
        {
            skybox = null;
            ambientIntensity = 1f;
            ambientSkyColor = new Color();
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public class WheelCollider : Collider
    {
        public WheelFrictionCurve sidewaysFriction;
    }

    public class Collision
    {
        /// <summary>Host member: a contact with other's collider.</summary>
        public Collision(Collider other) => collider = other;
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>Kept within the slider's range, 0 to 1.</summary>
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }
}
