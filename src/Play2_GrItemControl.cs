/*
 * NextGroup plays the finish sound and tweens the group to x = -5*(indexGR-1) over one second.
 * When the tween ends, it activates item[indexGR-2]. For example, indexGR 3 moves to -10 and
 * activates item[1].
 */
using UnityEngine;
using Holoville.HOTween;

public class Play2_GrItemControl : MonoBehaviour {
	public ActiveToPlay[] item;
	int index ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextGroup(int indexGR){
		GetComponent<SoundEffect>().PlayAudioFinishScreen();
		index = indexGR;
		TweenParms parms = new TweenParms().Prop("position", new Vector3(-5*(indexGR -1),0,0)).Ease(EaseType.EaseOutBack);
		HOTween.To(transform,1,parms).ApplyCallback(CallbackType.OnComplete,ActiveItem);
	}

	void ActiveItem(){
		item[index-2].Active();
	}
}
