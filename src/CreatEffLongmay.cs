/*
 * Spawns effParticles at this object's position while it overlaps a collider tagged longmay, at
 * most once a second. Any object named Longmayroi that enters is destroyed.
 */
using UnityEngine;

public class CreatEffLongmay : MonoBehaviour {
    public GameObject effParticles;

    /// <summary>
    /// Throttle flag. It is set when a particle spawns and cleared by ActiveCreat one second later,
    /// which limits OnTriggerStay2D to one spawn per second.
    /// </summary>
    private bool Creat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Longmayroi")
        {
            Destroy(other.gameObject);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
       
        if (other.tag == "longmay"&&Creat==false)
        {
            Creat = true;
            Invoke("ActiveCreat", 1);
            Instantiate(effParticles, transform.position, Quaternion.Euler (Vector3.zero));
           
        }
    }
    void ActiveCreat()
    {
        Creat = false;
    }
}
