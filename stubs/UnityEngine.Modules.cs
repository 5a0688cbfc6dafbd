// Stand-in for the Unity engine: its UI, scene and audio namespaces.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene files: the scene stops and its clock starts again.
        public static void LoadScene(string sceneName)
        {
            Engine.scene.Clear();
            Time.timeSinceLevelLoad = 0;
            MonoBehaviour.print("loading scene " + sceneName);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer { }
}
