/*
 * Feeds a drink when its trigger meets an object named like Target. It plays the drink sound,
 * disables its own collider, sets the Mouth state to 2, stops Parent's drag and pins Parent at
 * PosFix. Four seconds later, FinishDrink switches to the finish sound, spawns eff and tweens
 * Parent away. After another 1.1 seconds, Next resets Mouth, advances either the scroll group or
 * NextControl, and destroys this object.
 */
using UnityEngine;

public class Drink : MonoBehaviour {

    public Animator Mouth;
    public GameObject Target;
    public ActiveToPlay NextControl;
    public Vector3 PosFix;
    public GameObject Parent;
    public Play2_GrItemControl scrollview;
    /// <summary>
    /// When true, finishing moves scrollview to group indexNextGR instead of activating
    /// NextControl.
    /// </summary>
    public bool IsFinishMyGR;
    public int indexNextGR;
    public GameObject eff;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == Target.name)
        {
            if (GameObject.Find("BGScreen") != null)
            {
                (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioDrink();
            }
            // Turning off this collider keeps repeated contacts from restarting the drink and
            // stacking more delayed calls.
            collider2D.enabled = false;
            Mouth.SetInteger("state", 2);
            Parent.GetComponent<DrapItem>().StopMove();
            Parent.transform.position = PosFix;
            Invoke("FinishDrink", 4);

        }
    }
    void FinishDrink()
    {
        (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().StopAudioEffect();
        (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioFinishAction();
        if (eff != null)
        {
            Instantiate(eff);

        }
        Parent.GetComponent<TweenManager>().MoveToNewPosition(false);
        Invoke("Next", 1.1f);
    }
    void Next()
    {
        Mouth.SetInteger("state", 0);
        if (IsFinishMyGR == true)
        {
            scrollview.NextGroup(indexNextGR);
        }
        else
        {
            if (NextControl != null)
            {
                NextControl.Active();

            }
        }
       
        Destroy(gameObject);
        
    }

	
}
