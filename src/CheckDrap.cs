/*
 * Handles a dragged item reaching its target. On contact with an object named like Target, it
 * stops the drag, snaps to a fixed world position and sets the Animator state to 1. RestorePostion
 * then sets state 2 and tweens back to the default position. After 1.5 seconds, Next activates
 * NextItem, or shows Bongtam when NextItem is unassigned. Each ActiveEff method plays the
 * finish-screen sound and switches on one entry of eff.
 */
using UnityEngine;
using Holoville.HOTween;

public class CheckDrap : MonoBehaviour
{
    public GameObject Target;
    public ActiveToPlay NextItem;
    public GameObject Bongtam;
    public GameObject[] eff;
    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // Matching is by name, so any collider whose object shares Target's name counts, not only
        // Target itself.
        if (other.gameObject.name == Target.name)
        {
            GetComponent<DrapItem>().StopMove();
            transform.position = new Vector3(-1.37f, 2.15f, 0);
            GetComponent<Animator>().SetInteger("state", 1);
        }
    }

    


    void RestorePostion()
    {
        GetComponent<Animator>().SetInteger("state", 2);
        GetComponent<TweenManager>().MoveToPositionDefault(false);
        // Next is called through its name as a string, so renaming Next also requires changing
        // this string.
        Invoke("Next", 1.5f);
    }
    void Next()
    {
        if (NextItem != null)
        {
            NextItem.Active();
        }
        else
        {
            Bongtam.SetActive(true);
        }
    }

    /// <summary>
    /// ActiveEffN switches on eff[N-1], so eff must hold at least seven entries before ActiveEff7
    /// can run without an index error.
    /// </summary>
    void ActiveEff1()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[0].SetActive(true);
    }
    void ActiveEff2()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[1].SetActive(true);
    }
    void ActiveEff3()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[2].SetActive(true);
    }
    void ActiveEff4()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[3].SetActive(true);
    }
    void ActiveEff5()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[4].SetActive(true);
    }
    void ActiveEff6()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[5].SetActive(true);
    }
    void ActiveEff7()
    {
        gameObject.GetComponent<SoundEffect>().PlayAudioFinishScreen();
        eff[6].SetActive(true);
    }

}
