using UnityEngine;

/// <summary>
/// UI states of the menu scene: the main panel, the shop and the missions.
/// </summary>
public class MenuManager : MonoBehaviour, UI_States
{
    [SerializeField] GameObject mainPanel;
    [SerializeField] GameObject shopPanel;
    [SerializeField] GameObject missionsPanel;

    public void OpenShop()
    {
        ShowPanel(shopPanel);
    }

    public void CloseShop()
    {
        ShowPanel(mainPanel);
    }

    public void OpenMissions()
    {
        ShowPanel(missionsPanel);
    }

    /// <summary>
    /// Closing missions goes back to the shop, as in UI_Game.
    /// </summary>
    public void CloseMissions()
    {
        ShowPanel(shopPanel);
    }

    public void Game()
    {
        LoadingManager.Instance.LoadSceneAsync("Game");
    }

    // В меню нет экранов рецепта, итогов и паузы
    public void Receipt()
    {
    }

    public void WinLose()
    {
    }

    public void Pause()
    {
    }

    void ShowPanel(GameObject panel)
    {
        mainPanel.SetActive(panel == mainPanel);
        shopPanel.SetActive(panel == shopPanel);
        missionsPanel.SetActive(panel == missionsPanel);
    }
}
