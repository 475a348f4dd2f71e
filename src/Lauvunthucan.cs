/*
 * When an object with the same name as Target enters the trigger, this stops dragging, snaps to a
 * fixed point, sets the animator state to 2 and disables its collider. Four seconds later
 * KillVetban destroys vunthucan and this object, spawns particles and enables BTNEXT when they are
 * set.
 */
using UnityEngine;

public class Lauvunthucan : MonoBehaviour {
	public GameObject Target ;
	public GameObject particles ;
	public GameObject vunthucan ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name == Target.name){
			GetComponent<DrapItem>().StopMove();
			transform.position = new Vector3(0,-0.555f,0);
			GetComponent<Animator>().SetInteger("state",2);
			// Disabling the collider stops this trigger from firing again during the four-second
			// wait.
			collider2D.enabled = false ;
			Invoke("KillVetban",4);
		}
	}

	void KillVetban(){
		Destroy(vunthucan);
		if(particles != null)
			Instantiate(particles);
		if(BTNEXT != null){
			BTNEXT.enabled = true;
		}
		Destroy(gameObject);
	}

	public Animator BTNEXT ;

	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.name == "vetban"){
			GetComponent<SoundEffect>().PlayAudioLaunguoi();
			Color temp = other.GetComponent<SpriteRenderer>().color;
			// Alpha drops by 0.02 on each physics step of overlap, so a fully opaque sprite
			// reaches zero after 50 steps.
			temp = new Color(temp.r, temp.g, temp.b, temp.a - 0.02f);
			other.GetComponent<SpriteRenderer>().color = temp;
		}
	}
}
