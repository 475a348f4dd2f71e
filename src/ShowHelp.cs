using UnityEngine;

/// <summary>
/// Help objects are shown only while the mouse button is held on this object.
/// </summary>
public class ShowHelp : MonoBehaviour {
	public GameObject[] Help ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		foreach(GameObject G in Help){
			if(G != null){
				G.SetActive(true);
			}
		}
	}

	void OnMouseUp(){
		foreach(GameObject G in Help){
			if(G != null){
				G.SetActive(false);
			}
		}
	}
}
