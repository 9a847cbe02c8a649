/// <summary> interface for GameScreen states </summary>
public interface UI_States{
    void OpenShop();
    void CloseShop();
    void OpenMissions();
    void CloseMissions();
    void Game();
    void Receipt();
    void WinLose();
    void Pause();
}
