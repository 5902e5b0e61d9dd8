// Stand-in for Unity's UI and scene manager: UI parts hold their text and colour, nothing is drawn.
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

    public class Image : Graphic { }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene that the host registered under this name replaces this one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestSceneLoad(sceneName); }
    }
}
