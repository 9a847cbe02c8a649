/*
 * Every frame, shows the privacy button and every object in btns only while at least one object in
 * menu is itself active; null menu entries are skipped.
 */
using UnityEngine;
namespace GURLs {
	public class ShowHide : MonoBehaviour {

		public GameObject[] menu;
		public GameObject[] btns;
		public GameObject privacyButton;
		bool anyMenuActive;

		void Update ()
		{
			anyMenuActive = false;
			foreach (GameObject go in menu) {
				if (go != null && go.activeSelf) {
					anyMenuActive = true;
				}
			}

			privacyButton.SetActive (anyMenuActive);
			foreach (GameObject btn in btns) {
				btn.SetActive(anyMenuActive);
			}
		}
	}
}
