using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs, and the order tables' highlight.
/// </summary>
public class GameManager : MonoBehaviour
{
    [SerializeField]
    int startMoney;
    [SerializeField]
    GameObject[] orderTablesHighlights;

    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GameManager>();
            }
            return instance;
        }
    }

    public bool CheckMoney(int price)
    {
        return PlayerPrefs.GetInt("Money", startMoney) >= price;
    }

    public void SpentMoney(int price)
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", startMoney) - price);
    }

    public void HighLightOrderTables(bool on)
    {
        foreach (var highlight in orderTablesHighlights)
        {
            highlight.SetActive(on);
        }
    }
}
