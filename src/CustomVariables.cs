/// <summary>
/// A serializable name and float value pair, editable in the Unity inspector.
/// </summary>
[System.Serializable]
public class CustomVariables
{
    public string name;
    public float value;
}
