/*
 * Lets the player wipe a Paint surface. Pressing on this object sets the paint to Clear mode with
 * a brush of 60 and starts checking; releasing returns it to Default mode. Update finishes the
 * task once CheckPixel reaches zero or below. Finishing plays the finish sound, stops the drag and
 * tweens home. It also spawns effNuoc and Particles and starts Khanlau's tween.
 */
using UnityEngine;

public class ClearMatla : MonoBehaviour {

    public Paint MyPaint;
    public Transform PositionBegin;
    public ActiveToPlay Next;
    public GameObject effNuoc;
    public GameObject Khanlau;
    public GameObject Particles;

    /// <summary>
    /// True only while the mouse is held after a press. Both OnMouseUp and the finish step clear
    /// it, so the finish does not repeat every frame.
    /// </summary>
    private bool check;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (check)
        {
            if (MyPaint.CheckPixel() <= 0)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                GetComponent<DrapItem>().StopMove();
                GetComponent<TweenManager>().MoveToPositionDefault(false);
                print("Finish Clear:");
                GameObject itemToPlay = Instantiate(effNuoc) as GameObject;
                itemToPlay.SetActive(true);
                Khanlau.SetActive(true);
                Khanlau.GetComponent<TweenManager>().MoveToNewPosition(false);
                check = false;
                Instantiate(Particles);
            }
        }
	}
    void OnMouseDown()
    {
        if (GameObject.Find("BG") != null)
        {
            (GameObject.Find("BG")).GetComponent<Sound>().PlayAudioClick();
        }
        // Returns early when this component is disabled, leaving the paint mode and check flag
        // untouched.
        if (!GetComponent<ClearMatla>().enabled)
        {
            return;
        }

        MyPaint.SetTargetBegin(PositionBegin);
        MyPaint.RectPaint = 60;
        MyPaint.myType = Paint.PaintType.Clear;
        check = true;
    }
    void OnMouseUp()
    {
        if (!GetComponent<ClearMatla>().enabled)
        {
            return;
        }
        MyPaint.myType = Paint.PaintType.Default;
        print(MyPaint.CheckPixel());
        check = false;
    }
}
