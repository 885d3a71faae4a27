// Stand-in for the Unity engine, not the engine: sound, animation, the cursor and the UI as the
// scripts use them. Nothing is heard or drawn; each keeps the state that it was given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; with no sound data here, whoever makes the clip sets it.</summary>
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        float end = float.NegativeInfinity;

        /// <summary>From Play until the clip's length in game time has passed.</summary>
        public bool isPlaying => clip != null && Time.time < end;

        public void Play() => end = clip != null ? Time.time + clip.length : float.NegativeInfinity;
    }

    public class Animator : Component
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.floats = new Dictionary<string, float>(floats);
            return copy;
        }
    }

    public class Texture2D : Object
    {
    }

    public enum CursorMode
    {
        Auto,
        ForceSoftware
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;

        /// <summary>The texture that SetCursor was last given; null is the system cursor.</summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
    }

    public class Text : Component
    {
    }
}
