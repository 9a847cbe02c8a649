using UnityEngine;
namespace GURLs {
	/// <summary>
	/// Shows the privacy button and the extra buttons only while at least one menu object is
	/// active.
	/// </summary>
	public class ShowHide : MonoBehaviour {

		public GameObject[] menu;
		public GameObject[] btns;
		public GameObject privacyButton;
		bool b;

		void Update ()
		{
			b = false;
			foreach (GameObject go in menu) {
				// Null entries in menu are skipped, so destroyed menus count as hidden.
				if (go != null && go.activeSelf) {
					b = true;
				}
			}

			privacyButton.SetActive (b);
			foreach (GameObject btn in btns) {
				btn.SetActive(b);
			}
		}
	}
}
