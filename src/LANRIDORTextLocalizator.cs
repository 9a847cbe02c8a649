using UnityEngine;
using UnityEngine.UI;

public class LANRIDORTextLocalizator : MonoBehaviour {
    [SerializeField]
    string textKey;
    /// <summary>
    /// Setting the key through this property also calls Refresh, but writing the serialized field
    /// directly does not.
    /// </summary>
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
    }
}
