using UnityEngine;

/// <summary>
/// Water source driven by the mouse: holding plays the water sound and shows effWater, and release
/// stops both. Objects tagged botdaugoi that enter its trigger get their SoapDestroy removal flag
/// set, and the flag is cleared when they leave. Once no such object remains, Update completes a
/// stage. The first completion activates NextItem1 after 1.1 seconds. The second shows gr_giotnuoc
/// and brings Khanbong in after 1.1 seconds.
/// </summary>
public class Voinuoc : MonoBehaviour {
    public GameObject effWater;
    public ActiveToPlay NextItem1;
    public GameObject gr_giotnuoc;
    public GameObject Khanbong;
    /// <summary>
    /// Marks the first stage as done and selects which branch in Update runs; nothing in this class
    /// resets it.
    /// </summary>
    bool finishAction1;

    public GameObject Particles;

    /// <summary>
    /// Armed on a botdaugoi trigger entry and cleared on each completion, so a stage finishes only
    /// after new contact.
    /// </summary>
    bool EnableCheck;

	// Use this for initialization
	void Start () {

	}

    void OnMouseDown()
    {
        GetComponent<SoundEffect>().PlayAudioXanuoc();
        effWater.SetActive(true);
    }

    void OnMouseUp()
    {
        GetComponent<SoundEffect>().StopAudioEffect();
        effWater.SetActive(false);
    }

    void Update()
    {
        if (EnableCheck)
        {
            // Both branches require that no botdaugoi object is left; finishAction1 alone decides
            // which stage is completing.
            if (GameObject.FindGameObjectWithTag("botdaugoi") == null && !finishAction1)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                Instantiate(Particles);
                finishAction1 = true;
                EnableCheck = false;
                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToPositionDefault(false);
                effWater.SetActive(false);
                // 1.1 seconds is just over the one-second return tween in MoveToPositionDefault.
                Invoke("NextControl1", 1.1f);
            }

            else if (GameObject.FindGameObjectWithTag("botdaugoi") == null&&finishAction1)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                Instantiate(Particles);
                gr_giotnuoc.SetActive(true);
                EnableCheck = false;
                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToPositionDefault(false);
                effWater.SetActive(false);
                Invoke("NextControl2", 1.1f);
            }
        }
    }

    void NextControl1()
    {
        // Both stages set animator state 2 before handing over.
        GetComponent<Animator>().SetInteger("state", 2);
        NextItem1.Active();
    }
    void NextControl2()
    {
        GetComponent<Animator>().SetInteger("state", 2);
        Khanbong.SetActive(true);
        Khanbong.GetComponent<TweenManager>().MoveToNewPosition(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "botdaugoi")
        {
            EnableCheck = true;
            other.GetComponent<SoapDestroy>().IsDestroy = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "botdaugoi")
        {
            // Only clears the flag set on entry.
            other.GetComponent<SoapDestroy>().IsDestroy = false;
        }
    }
}
