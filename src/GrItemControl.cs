/*
 * Slides this object to a fixed x position with a one-second bounce tween after playing the finish
 * sound: x = -5 for group 2 and x = -9.5 for group 3. When the tween completes, its callback
 * activates that group's first item.
 */
using UnityEngine;
using Holoville.HOTween;

public class GrItemControl : MonoBehaviour {
    public ActiveToPlay ItemFirst_G2;
    public ActiveToPlay ItemFirst_G3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void NextGroup2()
    {
        GetComponent<SoundEffect>().PlayAudioFinishScreen();
     TweenParms parms = new TweenParms();
        // The target is an absolute position, so a repeated call tweens to the same place and
        // activates the same first item again.
        parms.Prop("position", new Vector3(-5, 0, 0));
        parms.Ease(EaseType.EaseOutBounce);
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, ActiveItemFirst_G2);
       
    }
    void ActiveItemFirst_G2()
    {
        ItemFirst_G2.Active();
    }
    public void NextGroup3()
    {
        GetComponent<SoundEffect>().PlayAudioFinishScreen();
        TweenParms parms = new TweenParms();
        parms.Prop("position", new Vector3(-9.5f, 0, 0));
        parms.Ease(EaseType.EaseOutBounce);
        HOTween.To(transform, 1f, parms).ApplyCallback(CallbackType.OnComplete, ActiveItemFirst_G3);

    }
    void ActiveItemFirst_G3()
    {
        ItemFirst_G3.Active();
    }
}
