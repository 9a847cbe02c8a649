/*
 * Fills one recipe ingredient entry with its icon and, when an instrument name is given, an
 * instrument icon on a visible backing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ReceiptIngridient : MonoBehaviour
{
    [SerializeField] Image icon;
    [SerializeField] Image instrumentIcon;
    [SerializeField] GameObject instrumentBack;

    public void Initialize(string _name, string _instrumentName)
    {
        icon.sprite = ItemsDB.Instance.GetIngridientSprite(_name);
        icon.preserveAspect = true;
        // An empty instrument name hides the backing and leaves the old instrument sprite in
        // place.
        if (_instrumentName != string.Empty)
        {
            instrumentBack.SetActive(true);
            instrumentIcon.sprite = ItemsDB.Instance.GetIngridientSprite(_instrumentName);
            instrumentIcon.preserveAspect = true;
        }
        else
        {
            instrumentBack.SetActive(false);
        }
    }
}
