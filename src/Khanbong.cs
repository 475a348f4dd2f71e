/*
 * Wipes away objects named giotnuoc. While touching one, each physics step plays a sound and
 * lowers its alpha by 0.02, destroying it below 0.4. The first time no giotnuoc remains, Update
 * stops the drag, returns home, re-enables the collider and activates NextItem1. The second such
 * time, after a later contact, it returns home again and moves ScrollView to group 2.
 */
using UnityEngine;

public class Khanbong : MonoBehaviour {
    public ActiveToPlay NextItem1;
    public GrItemControl ScrollView;
    /// <summary>
    /// Set by any giotnuoc contact. Stage one clears it only when NextItem1 is assigned; without
    /// NextItem1, stage two can follow on the very next frame.
    /// </summary>
    private bool EnableCheck;
    private bool FinishAction1;
    private bool FinishAction2;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        if (EnableCheck==true)
        {
            if (GameObject.Find("giotnuoc") == null && FinishAction1 == false)
            {

                FinishAction1 = true;
                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToPositionDefault(false);
                // StopMove turned the collider off; turning it back on allows the contacts that
                // stage two needs.
                collider2D.enabled = true;
                if (NextItem1 != null)
                {
                    NextItem1.Active();
                    EnableCheck = false;
                }

            }
            else if (GameObject.Find("giotnuoc") == null && FinishAction2 == false && FinishAction1 == true)
            {
                FinishAction2 = true;

                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToPositionDefault(false);
                print("Finish Action 2");
                ScrollView.NextGroup2();

            }
        }
	}
     void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "giotnuoc")
        {
            GetComponent<SoundEffect>().PlayAudioLaunguoi();
            EnableCheck = true;
            Color color = other.GetComponent<SpriteRenderer>().color;
            // Starting from an alpha of 1, about 30 stay steps bring the drop under 0.4 and
            // destroy it.
            color = new Color(color.r, color.g, color.b, color.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = color;
            if (color.a<0.4f)
            {
                Destroy(other.gameObject);
            }
           
         }
    }
}
