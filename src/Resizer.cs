/*
 * Shifts each button horizontally in proportion to the screen aspect ratio relative to a w:h
 * reference, keeping y and z. Start positions are captured once in Awake, so every resize scales
 * from them rather than compounding, and pressing U applies it again.
 */
using UnityEngine;


public class Resizer : MonoBehaviour
{
	public GameObject[] btn;

	public float w = 4f, h = 3f;
	private float referenceAspect = 1f;

	private Vector3[] startPositions;

	private float screenWidth;
	private float screenHeight;
	private float screenAspect;

	public void ResizeGUI()
	{
		referenceAspect = w / h;

		screenWidth = Screen.width;
		screenHeight = Screen.height;

		screenAspect = screenWidth / screenHeight;

		for(int i = 0; i < btn.Length; i++)
		{
			// With w:h of 4:3 and a 16:9 screen, x is scaled by 1.778 / 1.333, about 1.33, so a
			// button at x = 3 moves to x = 4.
			btn[i].transform.position = new Vector3(startPositions[i].x * screenAspect / referenceAspect, startPositions[i].y, startPositions[i].z);
		}

	}

	public void Awake()
	{
		startPositions = new Vector3[btn.Length];

		for(int i = 0; i< btn.Length; i++)
		{
			startPositions[i] = btn[i].transform.position;
		}
		ResizeGUI();
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.U))
		{
				ResizeGUI();
		}
	}
}
