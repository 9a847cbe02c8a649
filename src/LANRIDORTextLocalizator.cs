/*
 * Sets a Text component to the cloud-sheet string for its key in the current language, and falls
 * back to showing the key itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LANRIDORTextLocalizator : MonoBehaviour {
    [SerializeField]
    string textKey;
    [SerializeField]
    string bookId;
    /// <summary>
    /// Shared by all instances; a change affects a text only when its TextKey is next assigned.
    /// </summary>
    public static Languages language = Languages.EN;
    public string TextKey
    {
        get
        {
            return textKey;
        }
        set
        {
            textKey = value;
            Refresh();
        }
    }
    Text text;
    void Refresh()
    {
        if (text == null)
            text = GetComponent<Text>();
        // Лист книги на каждый язык; ключ без строки показывается как есть
        text.text = textKey;
        // The sheet name is the language's enum name, such as EN, and the last row matching the
        // key wins.
        TextRow[] rows = LANRIDORCloud.ReadSheet<TextRow>(bookId, language.ToString());
        if (rows != null)
            foreach (TextRow row in rows)
                if (row.key == textKey)
                    text.text = row.text;
    }
    [System.Serializable]
    public class TextRow
    {
        public string key;
        public string text;
    }
}
