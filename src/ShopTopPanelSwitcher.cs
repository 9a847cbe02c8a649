/*
 * Tab switcher that shows one panel and highlights its button, hiding and dimming all the others.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTopPanelSwitcher : MonoBehaviour
{
    public Image[] buttonsImages;
    public GameObject[] panels;

    public Sprite activatedImage;
    public Sprite notActivatedImage;

    /// <summary>
    /// The first tab starts open.
    /// </summary>
    private void Awake()
    {
        SelectPanel(0);
    }

    public void SelectPanel(int id)
    {
        // The loop runs over buttonsImages.Length, so panels must have at least as many entries,
        // matched by index.
        for (int i = 0; i < buttonsImages.Length; i++)
        {
            panels[i].SetActive(false);
            buttonsImages[i].sprite = notActivatedImage;
        }

        panels[id].SetActive(true);
        buttonsImages[id].sprite = activatedImage;
    }
}
