using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
    private static LoadingManager instance;

    /// <summary>
    /// Created on first use and kept across scene loads, as FlurryEvents is.
    /// </summary>
    public static LoadingManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject loading = new GameObject("LoadingManager");
                instance = loading.AddComponent<LoadingManager>();
                DontDestroyOnLoad(loading);
            }
            return instance;
        }
    }

    public void LoadSceneAsync(string sceneName)
    {
        SceneManager.LoadSceneAsync(sceneName);
    }
}
