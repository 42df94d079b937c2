// A plain stand-in for the Unity engine: scene loading and the UI text that the game calls.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int activeIndex;

        // Raised once a scene is loaded, so the host can lay out its objects.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in GameObject.all.Where(gameObject => !gameObject.keep).ToArray())
            {
                Object.DestroyImmediate(gameObject);
            }
            activeIndex = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
