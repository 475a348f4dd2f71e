using UnityEngine;

/// <summary>
/// Setting IsDestroy stops the loop and removes the object after one more duration, letting
/// particles fade out.
/// </summary>
public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy ;
	ParticleSystem  par ;
	// Use this for initialization
	void Start () {
		par = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		if(IsDestroy){
			// Reset at once so the kill is scheduled only once.
			IsDestroy = false ;
			par.loop = false ;
			par.time = 0 ;
			par.startLifetime = 0 ;
			Invoke("KillParticles",par.duration);
		}
	}

	void KillParticles(){
		Destroy(gameObject);
	}
}
