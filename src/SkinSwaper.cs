/*
 * Activates only the skin whose index is stored under selectedItem, with 0 as the default; an
 * out-of-range value hides every skin.
 */
using UnityEngine;

public class SkinSwaper : MonoBehaviour
{
    [SerializeField]
    GameObject[] skins;
    void Awake()
    {
        int selectedItem = PlayerPrefs.GetInt("selectedItem", 0);
        for (int i=0; i<skins.Length; i++)
            skins[i].SetActive(i==selectedItem);
    }
}
