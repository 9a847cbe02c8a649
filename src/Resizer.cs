using UnityEngine;


/// <summary>
/// Moves buttons horizontally to match the screen aspect against a reference aspect of w:h.
/// </summary>
public class Resizer : MonoBehaviour
{
	public GameObject[] btn;

	public float w = 4f, h = 3f;
	private float k = 1f;

	private Vector3[] vbtn;

	private float cw;
	private float ch;
	private float ck;

	public void ResizeGUI()
	{
		k = w / h;

		cw = Screen.width;
		ch = Screen.height;

		ck = cw / ch;

		for(int i = 0; i < btn.Length; i++)
		{
			// The x position scales by screenAspect / referenceAspect, e.g. 16:9 against 4:3 gives
			// 1.78/1.33 = 1.33, so x moves outward by a third.
			btn[i].transform.position = new Vector3(vbtn[i].x * ck / k, vbtn[i].y, vbtn[i].z);
		}

	}

	public void Awake()
	{
		// Captures the starting positions once, so repeated resizes scale from the originals
		// instead of compounding.
		vbtn = new Vector3[btn.Length];

		for(int i = 0; i< btn.Length; i++)
		{
			vbtn[i] = btn[i].transform.position;
		}
		ResizeGUI();
	}

	public void Update()
	{
		// The U key triggers a manual re-layout.
		if(Input.GetKeyDown(KeyCode.U))
		{
				ResizeGUI();
		}
	}
}
