/*
 * Reacts to a left-click inside this object's collider in one of four ways, chosen by typeAction.
 * It can set an Animator state, tween position and scale with HOTween and then send a message,
 * activate ItemToPlay, or follow the mouse until release. Before acting, it swaps help hints,
 * raises the sorting order to layerDrap, plays the click sound and applies the optional disable
 * and default-animation flags. RestorePosition restores the sorting order and hints and jumps to
 * positionDefaultToUse. Other components call StopMove to end a drag and disable the collider.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class DrapItem : MonoBehaviour
{
    public enum TypeAction { Drap, PlayAnimation, CreatItemToPlay, AutoTween}

    public TypeAction typeAction = TypeAction.PlayAnimation;

    public int stateActionToPlayAnimation=0;

    public bool ShowHelp = false;
    public GameObject Help1;
    public GameObject Help2;

    /// <summary>
    /// When true, a click disables the collider, so the object cannot be clicked again until
    /// RestorePosition re-enables it.
    /// </summary>
    public bool DisableCollider = false; 

    public bool SetAnimationDefault = false;
    public int StateAnimationDefault;

    public bool DisableWhenCreatItem = false;

    /// <summary>
    /// Hidden from the Inspector. Left at their default zero values, the AutoTween would move the
    /// object to the origin and shrink it to zero scale.
    /// </summary>
    [HideInInspector]
    public Vector3 Scale_AutoTween;
    [HideInInspector]
    public Vector3 PosTarget_AutoTween;
    [HideInInspector]
    public string SendMessFinish_AutoTween;
    public GameObject ObjectSendMess_AutoTween;
    public GameObject ItemToPlay;

    private Animator animator;
    private Vector3 positionDefault;
    /// <summary>
    /// The position RestorePosition jumps to. It is set in the Inspector, not from the position
    /// captured in Awake.
    /// </summary>
    public Vector3 positionDefaultToUse;
    public int layerDrap;
    /// <summary>
    /// Sorting order captured in Awake and put back by RestorePosition after a click raised it to
    /// layerDrap.
    /// </summary>
    private int layerDefault;
    /// <summary>
    /// True while a Drap-type drag follows the mouse. Only a click sets it; release and StopMove
    /// clear it.
    /// </summary>
    private bool move;

    void Awake()
    {
        animator = GetComponent<Animator>();
        positionDefault = transform.position;
        // The renderer may be absent, so every sorting-order change in this class is guarded.
        if (renderer != null)
        {
            layerDefault = renderer.sortingOrder;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    public void ShowHelpBegin()
    {
        Help1.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Only the x and y of this world point are tested against the collider, so the hit
            // test is purely 2D.
            Vector3 hitPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (collider2D.OverlapPoint(new Vector2(hitPos.x, hitPos.y)))
            {


                if (this.ShowHelp == true)
                {
                    if (Help1 != null)
                    {
                        Help1.SetActive(false);
                    }
                    if (Help2 != null)
                    {
                        Help2.SetActive(true);
                    }
                }

                if (renderer != null)
                {
                    renderer.sortingOrder = layerDrap;
                }
                if (GameObject.Find("BG") != null)
                {
                    (GameObject.Find("BG")).GetComponent<Sound>().PlayAudioClick();
                }
                // Deactivating the object does not abort the current Update call, so the steps
                // below still run this frame.
                if (this.DisableWhenCreatItem == true)
                {
                    this.gameObject.SetActive(false);
                }

                if (this.DisableCollider == true)
                {
                    this.collider2D.enabled = false;
                } 

                // When both SetAnimationDefault and PlayAnimation apply, the second SetInteger
                // wins, because both write the same state parameter in the same frame.
                if (this.SetAnimationDefault == true)
                {
                    animator.SetInteger("state", this.StateAnimationDefault);
                }
                if (typeAction == TypeAction.PlayAnimation)
                {
                    animator.SetInteger("state", stateActionToPlayAnimation);
                }
                else if (typeAction == TypeAction.AutoTween)
                {
                    TweenParms parms = new TweenParms();
                    parms.Prop("position", this.PosTarget_AutoTween);
                    parms.Prop("localScale", this.Scale_AutoTween);
                    HOTween.To(transform, 1.5f, parms).ApplyCallback(CallbackType.OnComplete, SendMessWhenFinishAutoTween);
                   
                }
                else if (typeAction == TypeAction.CreatItemToPlay)
                {
                    this.ItemToPlay.SetActive(true);
                }
                else if (typeAction == TypeAction.Drap)
                {
                    move = true;
                }
            }
        }
        // Follows the mouse every frame while dragging, keeping the object's own z so its depth
        // does not change.
        if (move == true)
        {
            Vector3 hitPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(hitPos.x, hitPos.y, transform.position.z);
        }


        // Only a Drap drag ends on release, since the other action types never set move.
        if (Input.GetMouseButtonUp(0) && move == true)
        {
            move = false;
            RestorePosition();
        }
    }

    void SendMessWhenFinishAutoTween()
    {
        if (this.ObjectSendMess_AutoTween != null)
        {
            // DontRequireReceiver means a target without the named method is skipped without an
            // error.
            this.ObjectSendMess_AutoTween.SendMessage(this.SendMessFinish_AutoTween, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void RestorePosition()
    {
        if (renderer != null)
        {
            renderer.sortingOrder = layerDefault;
        }
        // Help hints and the animation reset apply only to Drap items. Other types just get their
        // sorting order, position and collider back.
        if (typeAction == TypeAction.Drap)
        {
            if (Help1 != null)
            {
                Help1.SetActive(true);
            }
            if (Help2 != null)
            {
                Help2.SetActive(false);
            }
            if (SetAnimationDefault == true)
            {
                GetComponent<Animator>().SetInteger("state", 0);
            }

        }

        // Lerp with t = 1 returns positionDefaultToUse exactly, so the object jumps there
        // instantly rather than tweening.
        Vector3 pos = Vector3.Lerp(transform.position, positionDefaultToUse, 1f);
        transform.position = pos;
        // Re-enabling the collider undoes DisableCollider and StopMove, making the object
        // clickable again.
        collider2D.enabled = true;
    }
    public void StopMove()
    {

        // With the collider off, the hit test in Update cannot start a new action until
        // RestorePosition turns it back on.
        collider2D.enabled = false;
        move = false;
        if (Help2 != null)
        {
            Help2.SetActive(false);
        }
        if (Help1 != null)
        {
            Help1.SetActive(false);
        }
    }




}
