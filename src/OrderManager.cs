using UnityEngine;

public class OrderManager : MonoBehaviour
{
    [SerializeField] bool freeMode;

    public bool isFreeMode()
    {
        return freeMode;
    }
}
