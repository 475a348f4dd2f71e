/*
 * Holding the mouse on this object switches Paint to drawing from PositionBegin, and release
 * switches it back. While held, Update waits for CheckPixel to reach 100. It then plays the finish
 * sound, spawns particles and returns this object home. Finally it re-enables the collider and
 * activates Next with its animator state at zero and its ClearMatla enabled.
 */
using UnityEngine;

public class ToMatla : MonoBehaviour {
    public Paint MyPaint;
    public Transform PositionBegin;
    public ActiveToPlay Next;
    public GameObject Particles;

    /// <summary>
    /// Set on press and cleared on release or on completion, so coverage is only checked while
    /// held.
    /// </summary>
    bool check;

	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        if (check&&MyPaint.CheckPixel() >= 100.0f)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Instantiate(Particles);
            GetComponent<DrapItem>().StopMove();
            GetComponent<TweenManager>().MoveToPositionDefault(false);
            // Turns the collider back on after the step is done.
            collider2D.enabled = true;
            Next.GetComponent<Animator>().SetInteger("state", 0);
            Next.Active();
            Next.GetComponent<ClearMatla>().enabled = true;
            check = false;
        }
	}

    void OnMouseDown()
    {
        if (!GetComponent<ToMatla>().enabled)
            return;
        check = true;
        MyPaint.SetTargetBegin(PositionBegin);
        MyPaint.myType = Paint.PaintType.Draw;
    }

    void OnMouseUp()
    {
        if (!GetComponent<ToMatla>().enabled)
            return;
        MyPaint.myType = Paint.PaintType.Default;
        check = false;
    }
}
