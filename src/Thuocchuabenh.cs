/*
 * Fades out and removes objects named mun1 to mun4 while they stay inside this trigger. Once no
 * object tagged mun remains, it plays the finish sound, activates the next step, stops the
 * parent's dragging and tweens the parent to its new position. OnTriggerStay2D arms the check on
 * contact, and Update runs the completion once and then disarms it.
 */
using UnityEngine;

public class Thuocchuabenh : MonoBehaviour
{
    public GameObject parent;
    public ActiveToPlay NextControl;
    /// <summary>
    /// Indexed 0 to 3 to match mun1 to mun4, and each entry is destroyed together with its object,
    /// so the array needs four entries if all four names can touch.
    /// </summary>
    public GameObject[] Help;

    /// <summary>
    /// Armed by contact with any mun object and cleared after completion, so the tag search in
    /// Update has no effect before the first contact.
    /// </summary>
    bool EnableCheck;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        if (EnableCheck && GameObject.FindGameObjectWithTag("mun") == null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            if (NextControl != null)
            {
                NextControl.Active();
            }
            // The parent must carry DrapItem and TweenManager; passing false keeps the parent
            // alive after its tween ends.
            parent.GetComponent<DrapItem>().StopMove();
            parent.GetComponent<TweenManager>().MoveToNewPosition(false);
            EnableCheck = false;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "mun1")
        {
            EnableCheck = true;
            Color t = other.GetComponent<SpriteRenderer>().color;
            // Alpha drops by 0.02 for each physics step spent in contact, so starting from 1 it
            // reaches the 0.4 threshold after about 30 steps.
            t = new Color(t.r, t.g, t.b, t.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = t;

            if(t.a < 0.4f)
            {
                // The hint paired with mun1 is removed together with the faded object.
                Destroy(Help[0]);
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "mun2")
        {
            // Same fade as mun1, paired with Help[1].
            EnableCheck = true;
            Color t = other.GetComponent<SpriteRenderer>().color;
            t = new Color(t.r, t.g, t.b, t.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = t;

            if (t.a < 0.4f)
            {
                Destroy(Help[1]);
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "mun3")
        {
            // Same fade as mun1, paired with Help[2].
            EnableCheck = true;
            Color t = other.GetComponent<SpriteRenderer>().color;
            t = new Color(t.r, t.g, t.b, t.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = t;

            if (t.a < 0.4f)
            {
                Destroy(Help[2]);
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "mun4")
        {
            // Same fade as mun1, paired with Help[3].
            EnableCheck = true;
            Color t = other.GetComponent<SpriteRenderer>().color;
            t = new Color(t.r, t.g, t.b, t.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = t;
            if (t.a < 0.4f)
            {
                Destroy(Help[3]);
                Destroy(other.gameObject);
            }
        }
    }
}
