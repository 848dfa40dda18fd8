// A stand-in for the Unity engine, written from what the game's scripts call: sounds, materials,
// the movie, the animator and the camera. Nothing is drawn or heard; they keep the state only.
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float inicio = float.NegativeInfinity;

        // Starts the clip from its beginning.
        public void Play() => inicio = Time.time;
        public bool isPlaying => clip != null && Time.time - inicio < clip.length;
        public float time => isPlaying ? Time.time - inicio : 0;
    }

    public class Texture : Object { }

    public class MovieTexture : Texture
    {
        public float duration;
        float inicio = float.NegativeInfinity;

        public void Play() => inicio = Time.time;
        public bool isPlaying => Time.time - inicio < duration;
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }
}
