// Stand-in for the Unity engine.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<Action> scenes = new();

        public static void LoadScene(int sceneBuildIndex)
        {
            // Loads at once; Unity completes LoadScene on the next frame.
            GameObject.scene.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
