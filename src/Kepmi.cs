/*
 * Watches for the object named Longmayroi to disappear; Update then plays the finish sound, spawns
 * Particles and hides Help, once thanks to creat. On mouse release, if it is already gone, the
 * item stops and tweens away. A one-second delayed Check then stops the item and moves ScrollView
 * to group 3 if it is still gone.
 */
using UnityEngine;

public class Kepmi : MonoBehaviour {

    public GrItemControl ScrollView;
    public GameObject Help;
    public GameObject Particles;

    private bool creat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   if(GameObject.Find("Longmayroi")==null&&!creat)
       {
       
        (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioFinishAction();
        creat=true;
           Instantiate(Particles);
           Help.SetActive(false);
       }

	}
    void OnMouseUp()
    {
        // StopMove disables this collider, so once the item has finished, later releases are
        // ignored here.
        if (!collider2D.enabled)
        {
            return;
        }
        if (GameObject.Find("Longmayroi") == null)
        {
           
            GetComponent<DrapItem>().StopMove();
            GetComponent<TweenManager>().MoveToNewPosition(false);
        }
        Invoke("Check", 1f);
    }
    void Check()
    {
        if (GameObject.Find("Longmayroi") == null)
        {
            GetComponent<DrapItem>().StopMove();
            ScrollView.NextGroup3();
        }
    }
}
