using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// All item prefabs of the kitchen (ingredients, dishes and instruments). A dish's recipe is its
/// receipt made on its instrument.
/// </summary>
public class ItemsDB : MonoBehaviour
{
    [SerializeField]
    GameObject[] items;

    private static ItemsDB instance;

    public static ItemsDB Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<ItemsDB>();
            }
            return instance;
        }
    }

    void Awake()
    {
        // Значения из таблицы баланса переносятся на предметы, у которых есть строка
        foreach (var item in items)
        {
            var ingridient = item.GetComponent<Ingridient>();
            if (BalanceLoader.data.TryGetValue(ingridient._name, out BalanceLoader.ItemData row))
            {
                ingridient.rewardFromBalanceTable = row.reward;
                ingridient.orderTimeFromBalanceTable = row.orderTime;
                ingridient.cookTime = row.cookTime;
            }
        }
    }

    Ingridient GetIngridient(string ingridientName)
    {
        return items.Select(i => i.GetComponent<Ingridient>()).First(i => i._name == ingridientName);
    }

    public Sprite GetIngridientSprite(string ingridientName)
    {
        return GetIngridient(ingridientName).icon;
    }

    public GameObject GetIngridientItem(string ingridientName)
    {
        return GetIngridient(ingridientName).gameObject;
    }

    public float GetIngridientCookTime(string ingridientName)
    {
        return GetIngridient(ingridientName).cookTime;
    }

    IEnumerable<Ingridient> GetReceipts(string instrumentName)
    {
        return items.Select(i => i.GetComponent<Ingridient>())
            .Where(i => i.instrument == instrumentName && i.receipt != null && i.receipt.Count > 0);
    }

    public List<string> GetInteractableIngridients(string instrumentName)
    {
        return GetReceipts(instrumentName).SelectMany(r => r.receipt).Distinct().ToList();
    }

    // Слоты подходят к рецепту, если в них ровно его ингредиенты, в любом порядке
    Ingridient GetIngridientByReceipt(List<string> slots, string instrumentName)
    {
        return GetReceipts(instrumentName)
            .FirstOrDefault(r => r.receipt.OrderBy(n => n).SequenceEqual(slots.OrderBy(n => n)));
    }

    public bool CheckIngridientByReceipt(List<string> slots, string instrumentName)
    {
        return GetIngridientByReceipt(slots, instrumentName) != null;
    }

    public string GetIngridientNameByReceipt(List<string> slots, string instrumentName)
    {
        return GetIngridientByReceipt(slots, instrumentName)._name;
    }
}
