/*
 * Turns a Paint into a drawing brush on click. It sets textureTarget, a brush of 40, no begin
 * target and Draw mode, and swaps Help for HelpEnd. Update watches CheckPixel. At 98 or more while
 * the collider is still enabled, it plays the finish sound, spawns Particles, returns the paint to
 * Default mode, disables this component and its collider, and activates Next.
 */
using UnityEngine;

public class Kemduongam : MonoBehaviour {
    public Texture2D textureTarget;
    public Paint paint;
    public ActiveToPlay Next;
    public GameObject Help;
    public GameObject HelpEnd;
    public GameObject Particles;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The collider test, together with disabling both the component and the collider below,
        // keeps this finish from running more than once.
        if (paint.CheckPixel() >= 98 && collider2D.enabled == true)
        {
            (GameObject.Find("BGScreen")).GetComponent<SoundEffect>().PlayAudioFinishAction();
            Instantiate(Particles);
            HelpEnd.SetActive(false);
            GetComponent<Kemduongam>().enabled = false;
            paint.myType = Paint.PaintType.Default;
            print("Finish Clear:");
           
            Next.Active();
          
            collider2D.enabled = false;
        }
	}
    void OnMouseUpAsButton()
    {
        if (GameObject.Find("BG") != null)
        {
            (GameObject.Find("BG")).GetComponent<Sound>().PlayAudioClick();
        }
        Help.SetActive(false);
        HelpEnd.SetActive(true);
        paint.SetTargetTexture(textureTarget);
        paint.RectPaint = 40;
        paint.SetTargetBegin(null);
        paint.myType = Paint.PaintType.Draw;
    }
}
