/*
 * Feeds food when its trigger meets an object named like Target. It plays the eat sound, sets the
 * Mouth state to 1, stops this item's drag, snaps it to the mouth and sets its own Animator state
 * to 2. FinishEat plays the finish sound, shows vetban and resets Mouth. It then advances either
 * the scroll group or NextControl, spawns eff and destroys this object.
 */
using UnityEngine;

public class EatFood : MonoBehaviour {

    public Animator Mouth;
    public GameObject Target;
    public ActiveToPlay NextControl;
    public Play2_GrItemControl scrollview;
    /// <summary>
    /// When true, FinishEat moves scrollview to group indexNextGR instead of activating
    /// NextControl.
    /// </summary>
    public bool IsFinishMyGR;
    public int indexNextGR;
    public GameObject vetban;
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
                (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioEat();
            }
            Mouth.SetInteger("state", 1);
            // StopMove also disables this item's collider, which stops further trigger contacts
            // from repeating these steps.
            GetComponent<DrapItem>().StopMove();
            transform.position = Mouth.gameObject.transform.position;
            GetComponent<Animator>().SetInteger("state", 2);
        }
    }
    void FinishEat()
    {
        (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().StopAudioEffect();
        (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioFinishAction();
        if (vetban != null)
        {
            vetban.SetActive(true);
        }
        // Mouth is returned to state 0 before the next item or group is started.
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
        if (eff != null)
        {
            Instantiate(eff);

        }
        Destroy(gameObject);
    }


	
}
