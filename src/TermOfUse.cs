using UnityEngine;

/// <summary>
/// Popup that the back key closes, found by FullScreen under the names "TermOfUse1" and "TermOfUse2".
/// </summary>
public class TermOfUse : MonoBehaviour {

	public void ClosePopup(){
		gameObject.SetActive(false);
	}
}
