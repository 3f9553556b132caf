// Stand-in for Unity's UI, the scene loader and the EventSystems namespace; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame every object of the scene is destroyed and the name is printed.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.strSceneToLoad = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}
