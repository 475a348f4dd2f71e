/*
 * When an object with the same name as Target touches this trigger, it plays a finish sound from
 * "BGScreen" and spawns Particles. It then disables the other object's collider and shows its
 * sprite, activates nextControl if set, stops dragging and destroys itself.
 */
using UnityEngine;

public class Matlamui : MonoBehaviour {
	public GameObject Target ;
	public ActiveToPlay nextControl ;
	public GameObject Particles ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name == Target.name){
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			Instantiate(Particles);
			other.collider2D.enabled = false ;
			other.GetComponent<SpriteRenderer>().enabled = true ;
			if(nextControl != null){
				nextControl.Active();
			}
			GetComponent<DrapItem>().StopMove();
			Destroy(gameObject);
		}
	}
}
