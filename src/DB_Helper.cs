/*
 * Stores recipe names in an asset; GetName returns an empty string when the array is missing or
 * the index is past its end.
 */
using UnityEngine;

public class DB_Helper : ScriptableObject
{
	public string[] recipesNames;

	public string GetName(int i)
	{
		if(recipesNames != null && i < recipesNames.Length)
		{
			return recipesNames[i];
		}
		return string.Empty;
	}
}
