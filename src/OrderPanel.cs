/*
 * Spawns an order button prefab under the panel's rect and returns its named OrderButton
 * component.
 */
using UnityEngine;

public class OrderPanel : MonoBehaviour
{
    public GameObject orderPrefab;

    [SerializeField]
    private RectTransform rTransform;

    public OrderButton CreateOrderButton(string orderName, float time)
    {
        // False keeps the prefab's local layout instead of its world position under the parent.
        GameObject orderButton = Instantiate(orderPrefab, rTransform, false);
        OrderButton script = orderButton.GetComponent<OrderButton>();
        script.Initialize(orderName);
        return script;
    }
}
