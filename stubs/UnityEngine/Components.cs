// Stand-in for Unity's built-in components and assets that the scripts touch: sound, animation,
// physics bodies and colliders (no physics runs: the host delivers contacts), sprites, text
// assets and the canvas.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Length in seconds, set by the host.
        /// </summary>
        public float length { get; set; }
    }

    /// <summary>
    /// Plays nothing: Play makes isPlaying true for the clip's length of game time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        double playingUntil = -1;

        public bool isPlaying
        {
            get { return Engine.now < playingUntil; }
        }

        public void Play()
        {
            if (clip != null && isActiveAndEnabled)
            {
                playingUntil = Engine.now + clip.length;
            }
        }
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// Keeps the force it is given; nothing moves.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 force { get; private set; }

        public void AddForce(Vector3 force)
        {
            this.force += force;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector2 force { get; private set; }

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A 2D contact, made by the host for the object that was touched.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }

        public override string ToString()
        {
            return text;
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }
}
