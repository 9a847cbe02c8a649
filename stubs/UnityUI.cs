// Stand-in for the Unity engine: the UI components, Sprite and UnityEvent. Nothing is drawn;
// each keeps the values the game sets so they can be shown and checked.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary> A blank placeholder image with a name. </summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool preserveAspect;
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
    }

    public class Shadow : Behaviour
    {
        public Color effectColor;
        public Vector2 effectDistance;
    }

    public class Outline : Behaviour
    {
        public Color effectColor;
        public Vector2 effectDistance;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary> Scenes are code the start registers; loading one destroys the scene's objects
    /// (but those kept with DontDestroyOnLoad) and builds the new one. </summary>
    public static class SceneManager
    {
        static readonly List<(string name, System.Action build)> scenes = new List<(string, System.Action)>();
        static Scene active = new Scene { buildIndex = -1 };

        public static void AddScene(string name, System.Action build)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i < 0) scenes.Add((name, build));
            else scenes[i] = (name, build);
        }

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(int buildIndex)
        {
            active = new Scene { name = scenes[buildIndex].name, buildIndex = buildIndex };
            Debug.Log("Scene: " + active.name);
            Engine.LoadScene(scenes[buildIndex].build);
        }

        public static void LoadScene(string sceneName) { LoadScene(scenes.FindIndex(s => s.name == sceneName)); }

        public static void LoadSceneAsync(string sceneName) { LoadScene(sceneName); }
    }
}
