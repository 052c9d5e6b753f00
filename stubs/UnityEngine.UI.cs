// Stand-in for the Unity engine: the UI components (UnityEngine.UI) and scene loading
// (UnityEngine.SceneManagement). Nothing is drawn: a component keeps its state for the host to show.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }

        public override string ToString() => "Image " + color + " fill " + fill.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " sprite " + sprite?.name;
    }

    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString() => "Text \"" + text + "\"";
    }
}

namespace UnityEngine.SceneManagement
{
    // a load replaces the scene at the end of the frame
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Request(sceneName);
        public static void LoadSceneAsync(string sceneName) => Engine.Request(sceneName);
    }
}
