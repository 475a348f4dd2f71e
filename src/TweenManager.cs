using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Remembers the object's start position in Awake and tweens it over one second, either to the
/// inspector-set posNew or back to that start. When the tween completes, the object can optionally
/// be destroyed. SetPositionDefault snaps the object back instantly without a tween.
/// </summary>
public class TweenManager : MonoBehaviour {
    public Vector3 posNew;
    Vector3 posDf;
    /// <summary>
    /// Written by each move call and read by Kill when any tween completes, so a second move
    /// started mid-tween decides destruction for both tweens.
    /// </summary>
    bool destroy;

    void Awake()
    {
        // Captured in Awake, before any Start runs, so posDf is the placed position even if
        // another script moves the object during Start.
        posDf = transform.position;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MoveToNewPosition(bool des)
    {
        destroy = des;
        TweenParms parm = new TweenParms();
        parm.Prop("position", posNew);
        HOTween.To(transform, 1, parm).ApplyCallback(CallbackType.OnComplete, Kill);
    }
    public void MoveToPositionDefault(bool des)
    {
        destroy = des;
        TweenParms parm = new TweenParms();
        parm.Prop("position", posDf);
        HOTween.To(transform, 1, parm).ApplyCallback(CallbackType.OnComplete, Kill);
    }

    void Kill()
    {
        if (destroy)
            Destroy(gameObject);
    }

    public void SetPositionDefault()
    {
        transform.position = posDf;
    }
}
