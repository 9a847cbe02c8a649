/*
 * Wraps analytics calls in a lazily created singleton that forwards each event to
 * LANRIDORFlurry.Instance and echoes it in green to the Unity console.
 */
using UnityEngine;

public class FlurryEvents : MonoBehaviour
{

	private static FlurryEvents instance;

	public static FlurryEvents Instance
	{
		get
		{
			// The first access creates a GameObject carrying this component and marks it to
			// survive scene loads, so later accesses from any scene reuse it.
			if (instance == null)
			{
				GameObject flurry = new GameObject("FlurryEvents");
				flurry.AddComponent<FlurryEvents>();
				instance = flurry.GetComponent<FlurryEvents>();
				DontDestroyOnLoad(flurry);
			}
			return instance;
		}
	}

	public void StringEvent(string eventName)
	{
		LANRIDORFlurry.Instance.pSetEventStr(eventName);
		Debug.Log("<color=green><b>Flurry event:</b> " + eventName + "</color>");
	}
	public void StringKeyEvent(string key, string val)
	{
		LANRIDORFlurry.Instance.pSetEventKeyVal(key, val);
		Debug.Log("<color=green><b>Flurry event:</b> " + key + ", " +  val + "</color>");
	}

    public void StringKeyValueEvent(string eventName , string key, string val)
    {
        LANRIDORFlurry.Instance.pSetEventNameKeyVal(eventName, key, val);
        Debug.Log("<color=green><b>Flurry event:</b> " + eventName + ", " + key + ", " + val + "</color>");
    }
}
