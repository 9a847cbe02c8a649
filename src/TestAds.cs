/*
 * Loading screen that waits for two load callbacks, one for ads data and one for a cloud balance
 * book. It appends each one's status to a text and lists the characters sheet from the book.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestAds : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    GameObject loadingPanel;
    [SerializeField]
    Text charText;
    [SerializeField]
    string bookId;
    #endregion

    bool adsLoaded = false;
    bool balanceLoaded = false;
    void Start()
    {
        charText.text = "Загрузка данных..\n";
    }
    
    void OnEnable()
    {
        // The panel stays up until both OnAdsLoad and OnLoad have run, and it closes whether or
        // not the loads succeeded.
        loadingPanel.SetActive(true);
        // Listeners are added on enable and removed on disable, so they exist only while the
        // object is active.
        GBNHZinit.AddOnLoadListener(OnAdsLoad);
        LANRIDORCloud.AddOnLoadListener(OnLoad);
    }
    void OnDisable()
    {
        GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
        LANRIDORCloud.RemoveOnLoadListener(OnLoad);
    }

    private void OnAdsLoad(bool ok)
    {
        charText.text += ok ? "Загружены данные по Crosspromo и Youtube\n" : "Не загружены данные по Crosspromo и Youtube\n";
        adsLoaded = true;
        if (balanceLoaded)
            loadingPanel.SetActive(false);
    }
    void OnLoad(string id, bool success)
    {
        // Load events for other books are ignored and do not count toward closing the panel.
        if (id == bookId)
        {
            CharInfo[] info = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");
            // A null sheet means there is no data; success only chooses between the cloud wording
            // and the file wording.
            if (info != null)
            {
                charText.text += success ? "Облако доступно\nЗагружены данные из <b>облака</b>\n" : "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n";
                // Each row prints as its index, the name, the age in brackets and the health in
                // red.
                for (int i = 0; i < info.Length; i++)
                    charText.text += i.ToString() + " - " + info[i].name + " (" + info[i].age + ") <color=red>" + info[i].health + "</color>\n";
            }
            else
                charText.text += success ? "Облако доступно\nДанных нет\n" : "<color=red>Облако недоступно</color>\nДанных в файле нет\n";
            balanceLoaded = true;
            if (adsLoaded)
                loadingPanel.SetActive(false);
        }
    }
    public void Restart()
    {
        // Reloads scene 0, which runs the loading flow again.
        loadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
    }
    [System.Serializable]
    public class CharInfo
    {
        public string name;
        public int age;
        public float health;
    }

    public void Reward()
    {
        // Replaces the whole log text.
        charText.text = "Reward\n";
    }
}
