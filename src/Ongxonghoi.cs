/*
 * ShowEffNuoc spawns an active copy of effNuoc, and Next activates Khanlau when it is set.
 */
using UnityEngine;

public class Ongxonghoi : MonoBehaviour {
	public GameObject effHoi ;
	public GameObject effNuoc ;
	public ActiveToPlay Khanlau ;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ShowEffNuoc(){
		GameObject eff = Instantiate(effNuoc) as GameObject ;
		eff.SetActive(true);
	}

	void Next(){
		if(Khanlau != null){
			Khanlau.Active();
		}
	}

}
