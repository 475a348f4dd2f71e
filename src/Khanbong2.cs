/*
 * Wipes away objects named giotnuoc in a single stage. Each trigger-stay step plays a sound and
 * lowers the object's alpha by 0.02, destroying it once below 0.4. When no giotnuoc is left after
 * a contact, Update plays the finish sound and spawns Particles. It then stops the drag, tweens to
 * the new position, re-enables the collider and activates NextItem1.
 */
using UnityEngine;

public class Khanbong2 : MonoBehaviour {
    public ActiveToPlay NextItem1;
    public GameObject Particles;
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
            // FinishAction1 keeps this finish to one run, even when NextItem1 is unassigned and
            // EnableCheck stays true.
            if (GameObject.Find("giotnuoc") == null && FinishAction1 == false)
            {
                (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioFinishAction();
                Instantiate(Particles);
                FinishAction1 = true;
                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToNewPosition(false);
                collider2D.enabled = true;
                if (NextItem1 != null)
                {
                    NextItem1.Active();
                    EnableCheck = false;
                }

            }
               
            
        }
	}
     void OnTriggerStay2D(Collider2D other)
    {
        
        if (other.gameObject.name == "giotnuoc")
        {
            GetComponent<SoundEffect>().PlayAudioLaunguoi();
            // EnableCheck is set only on contact, so Update does nothing until the first giotnuoc
            // has been touched, even if none exists.
            EnableCheck = true;
            Color color = other.GetComponent<SpriteRenderer>().color;
            color = new Color(color.r, color.g, color.b, color.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = color;
            if (color.a<0.4f)
            {
                Destroy(other.gameObject);

               
            }
            
         }
    }
}
