// Stand-in for the Unity engine: values, assets, the inspector's attributes, and the audio and
// animation components. Nothing is rendered or heard: a component keeps its state, and a sound or an
// animation that plays prints one line.
using System;
using System.Collections.Immutable;
using System.Globalization;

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
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    // kept as Euler angles in degrees: the game only sets and turns rotations
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        // a disabled source, or one on an inactive object, plays nothing
        public void PlayOneShot(AudioClip sound)
        {
            if (enabled && gameObject.activeInHierarchy && sound != null) Debug.Log("sound: " + gameObject.name + " plays " + sound.name);
        }

        public override string ToString() => "AudioSource " + (enabled ? "on" : "off") + " clip " + clip?.name;
    }

    public class Animator : Behaviour
    {
        // the bools that are on; an immutable set, so a clone of the object does not share it
        ImmutableSortedSet<string> on = ImmutableSortedSet<string>.Empty;

        public void SetBool(string name, bool value) => on = value ? on.Add(name) : on.Remove(name);
        public bool GetBool(string name) => on.Contains(name);
        public override string ToString() => "Animator on: " + string.Join(" ", on);
    }

    public enum QueueMode { CompleteOthers, PlayNow }

    public class Animation : Behaviour
    {
        public void PlayQueued(string animation, QueueMode queue) => Debug.Log("animation: " + gameObject.name + " plays " + animation);
    }
}
