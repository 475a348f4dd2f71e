using UnityEngine;

/// <summary>
/// Makes its item playable: the object is activated, its collider enabled, and its DrapItem's
/// start help shown.
/// </summary>
public class ActiveToPlay : MonoBehaviour {

	public void Active(){
		gameObject.SetActive(true);
		if(collider2D != null)
			collider2D.enabled = true ;
		DrapItem drap = GetComponent<DrapItem>();
		if(drap != null && drap.Help1 != null)
			drap.ShowHelpBegin();
	}
}
