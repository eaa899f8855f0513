// Stand-in for the Unity engine's components that the game uses: rendering, 2D physics, audio, animation and UI.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    // Centred on its object's position; its box is size times the object's |localScale|.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1;
        public float angularDrag { get; set; } = 0.05f;
        public float mass { get; set; } = 1;
    }

    public class Collision2D
    {
        // The other object of the contact.
        public GameObject gameObject { get; internal set; }
    }

    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear,
        Custom
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        // What it was last asked to play.
        public AudioClip lastPlayed { get; private set; }

        public void Play() => lastPlayed = clip;
        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        // The state it was last asked to play.
        public string lastPlayed { get; private set; }

        public void Play(string stateName) => lastPlayed = stateName;
    }

    public class Canvas : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
        public Color color { get; set; }
        public Texture texture { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Toggle : Behaviour
    {
    }
}
