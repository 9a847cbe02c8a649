using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tool's look: the items in its slots, and the working and burning effects.
/// </summary>
public class InstrumentVisualization : MonoBehaviour
{
    [SerializeField]
    Transform[] slotPoints;
    [SerializeField]
    GameObject workEffect;
    [SerializeField]
    GameObject burnEffect;

    List<GameObject> shownItems = new List<GameObject>();

    public void AddIngridient(string ingridientName)
    {
        var item = Instantiate(ItemsDB.Instance.GetIngridientItem(ingridientName), slotPoints[shownItems.Count], false);
        shownItems.Add(item);
    }

    public void RemoveIngridient(int index)
    {
        Destroy(shownItems[index]);
        shownItems.RemoveAt(index);
        // Показанные после убранного сдвигаются на точку ниже, к индексу своего слота
        for (var i = index; i < shownItems.Count; i++)
        {
            shownItems[i].transform.SetParent(slotPoints[i], false);
        }
    }

    // Показанное приводится к списку слотов: с первого расхождения всё убирается и ставится заново
    public void SyncSlots(List<string> slots)
    {
        int same = 0;
        while (same < shownItems.Count && same < slots.Count && shownItems[same].GetComponent<Ingridient>()._name == slots[same])
        {
            same++;
        }
        while (shownItems.Count > same)
        {
            RemoveIngridient(shownItems.Count - 1);
        }
        for (var i = same; i < slots.Count; i++)
        {
            AddIngridient(slots[i]);
        }
    }

    public void StartWork()
    {
        workEffect.SetActive(true);
    }

    public void EndWork()
    {
        workEffect.SetActive(false);
    }

    public void StartBurn()
    {
        burnEffect.SetActive(true);
    }

    public void EndBurn()
    {
        burnEffect.SetActive(false);
    }
}
