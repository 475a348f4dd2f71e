/*
 * Tracks two trigger targets for a dragged item. Each contact with an object named like Target1 or
 * Target2 sets the Eye state to 1, disables the touched collider, shows its sprite and marks that
 * target done. Update polls Check; once both targets are done, it stops the drag, tweens to the
 * new position, disables this component and activates Next.
 */
using UnityEngine;

public class Dapduachuot : MonoBehaviour {
    public GameObject Target1;
    public GameObject Target2;
    public ActiveToPlay Next;
    public Animator Eye;
    private bool FinishAction1;
    private bool FinishAction2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Check();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == Target1.name)
        {
            Eye.SetInteger("state", 1);
            // Disabling the touched collider keeps the same target from triggering again.
            other.collider2D.enabled = false;
            FinishAction1 = true;
            other.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
       
            if (other.gameObject.name == Target2.name)
            {
                Eye.SetInteger("state", 1);
                other.collider2D.enabled = false;
                FinishAction2 = true;
                other.GetComponent<SpriteRenderer>().enabled = true;           
            }
        
    }
    private void Check()
    {
        if (FinishAction1 == true && FinishAction2 == true)
        {
            GetComponent<DrapItem>().StopMove();
            GetComponent<TweenManager>().MoveToNewPosition(false);
            // Disabling the component stops Update, so Check's finish steps and Next.Active run
            // only once.
            GetComponent<Dapduachuot>().enabled = false;
            Next.Active();
        }
    }
   
}
