using UnityEngine;

/// <summary>
/// A store of one ingredient: each use gives a new copy of it.
/// </summary>
public class Storage : MonoBehaviour
{
    [SerializeField]
    string ingridientName;

    IngridientCanvas storageCanvas;

    public void SetCanvas(IngridientCanvas canv)
    {
        storageCanvas = canv;
    }

    void Start()
    {
        // Хранилище показывает только иконку: без слотов и кнопки готовки
        storageCanvas.Initialize(ItemsDB.Instance.GetIngridientSprite(ingridientName));
    }

    public Ingridient Use(Ingridient ingridient)
    {
        var item = Instantiate(ItemsDB.Instance.GetIngridientItem(ingridientName));
        return item.GetComponent<Ingridient>();
    }
}
