// Stand-in for the Unity engine: physics bodies and colliders (no simulation: they keep what the
// scripts set, and the host reports the contacts), renderers, animation, audio, assets and the UI
// components, written for this project (not Unity's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; private set; }
        public Collision2D(Collider2D other) { collider = other; }
    }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public float speed = 1;
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { bool value; return parameters.TryGetValue(name, out value) && value; }
        /// <summary>
        /// A trigger here stays true until SetBool clears it, unlike Unity, where the animator
        /// resets a trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>The clips played, in order (there is no sound here).</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    /// <summary>Assets: the host makes them blank, with a name.</summary>
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            /// <summary>
            /// Runs only the listeners added in code, in order; Unity's ButtonClickedEvent also
            /// runs listeners set in the inspector.
            /// </summary>
            public void Invoke() { listeners.ForEach(call => call()); }
        }
    }
}
