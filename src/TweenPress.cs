/*
 * Plays a press effect on click or on a Press call: the object shrinks to 0.8 scale over timeEff,
 * then grows back to 1 over another timeEff. After that it clears the busy flag and optionally
 * sends MessageCallback to OJCallback. IsPress ignores further presses for the whole cycle, about
 * twice timeEff; with timeEff 0.1 the callback fires 0.2 seconds after the press.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenPress : MonoBehaviour {
    public bool EnableCallback;
    public GameObject OJCallback;
    public string MessageCallback;

    public float timeEff;
    bool IsPress;
    public bool DisableAnimator;

    void OnMouseUpAsButton()
    {
        Press();
    }

    void FinishTweenPress()
    {
        IsPress = false;
    }

    public void Press()
    {
        if (!IsPress)
        {
            if (DisableAnimator)
            {
                // The animator is switched off and the transform reset first, so an animation
                // driving scale or rotation does not fight the tween.
                GetComponent<Animator>().enabled = false;
                transform.localScale = new Vector3(1f,1f,1f);
                transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
            IsPress = true;
            TweenParms parms = new TweenParms();
            parms.Prop("localScale", new Vector3(0.8f, 0.8f, 1f));
            HOTween.To(transform, timeEff, parms);
            // The grow-back phase is scheduled by time, not by a tween-complete callback.
            Invoke("PressUp", timeEff);
        }
    }

    void PressUp()
    {
        TweenParms parms = new TweenParms();
        parms.Prop("localScale", new Vector3(1f, 1f, 1f));
        HOTween.To(transform, timeEff, parms);
        Invoke("CallBack", timeEff);
    }

    void CallBack()
    {
        FinishTweenPress();
        if (EnableCallback)
        {
            // With DontRequireReceiver, nothing is reported if no component on OJCallback has that
            // method.
            OJCallback.SendMessage(MessageCallback, SendMessageOptions.DontRequireReceiver);
        }
    }
}
