/*
 * Opens a fixed channel page from a button, first logging a tap event whose name depends on
 * whether the active scene has build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ButtonYouTube : MonoBehaviour
{
    public void OpenUrlYouTube()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
            FlurryEvents.Instance.StringEvent("Tap YouTube MM");
        else
            FlurryEvents.Instance.StringEvent("Tap YouTube PW");
        Application.OpenURL("https://www.youtube.com/channel/UCEzPv5QrIUbaIru7z2ddOsA?sub_confirmation=1");
    }
	
}
