// Stand-in for the Unity engine's renderer, sound, particle, animation, 2D physics and UI
// components (UnityEngine, UnityEngine.UI). With no device behind them they keep the values they
// are given; Sprite and AudioClip are blank placeholders.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; }
        public float emissionRate { get; set; }

        public void Emit(int count) { }
    }

    public class Animator : Component
    {
        /// <summary>The state that Play was last asked for.</summary>
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : Component { }

    /// <summary>A contact, made by the host: the other object and its collider.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collider2D collider { get; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}
