using UnityEngine;
using UnityEngine.UI;

public class OrderButton : MonoBehaviour
{
    [SerializeField] Image icon;

    public void Initialize(string orderName)
    {
        icon.sprite = ItemsDB.Instance.GetIngridientSprite(orderName);
        icon.preserveAspect = true;
    }
}
