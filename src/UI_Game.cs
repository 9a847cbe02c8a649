/*
 * Switches the game screen between states by showing only the panel groups tagged with the chosen
 * state. Each UI_States call maps to one state, except CloseShop, which loads the Menu scene
 * instead, and CloseMissions, which returns to the shop.
 */
using UnityEngine;



public class UI_Game : MonoBehaviour, UI_States
{
    public enum State { game, receipt, pause, winlose, missions, shop}

    [System.Serializable]
    public struct Panel
    {
        public GameObject[] obj;
        public State state;
    }

    [SerializeField] Panel[] panels;
    State curState;

    public void OpenShop()
    {
        SetState(State.shop);
    }
    public void CloseShop()
    {
        // This sets normal time speed before loading Menu, because Time.timeScale is global and
        // carries across scenes.
        Time.timeScale = 1;
        LoadingManager.Instance.LoadSceneAsync("Menu");
    }
    
    public void Game()
    {
        SetState(State.game);
    }

    public void Receipt()
    {
        SetState(State.receipt);
    }

    public void WinLose()
    {
        SetState(State.winlose);
    }

    public void Pause()
    {
        SetState(State.pause);
    }

    public void OpenMissions()
    {
        SetState(State.missions);
    }

    public void CloseMissions()
    {
        SetState(State.shop);
    }

    /// <summary>
    /// Every object in a group whose state differs from the argument is deactivated, so a state
    /// with no group hides everything.
    /// </summary>
    public void SetState(State state)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            for (int j = 0; j < panels[i].obj.Length; j++)
                panels[i].obj[j].SetActive(panels[i].state == state);
        }
        curState = state;
    }
}
