// Plain stand-in of Unity's built-in assets and components: blank Sprite, AudioClip and animator
// controllers; AudioSource and AudioListener that log what would play (no sound); Animator that
// ignores its triggers (no animation); CanvasRenderer that ignores its colour; Camera, Canvas,
// CanvasGroup, TextMesh and GUIText as plain holders of what the game sets.

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetTrigger(string name) { }
        public void ResetTrigger(string name) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, ignoreListenerVolume;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[Sound] " + gameObject.name + " plays " + (clip != null ? clip.name : "(no clip)") + " at volume " + volume);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("[Sound] " + clip.name + " at volume " + AudioListener.volume);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class CanvasRenderer : Component
    {
        public void SetColor(Color c) { }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }
}
