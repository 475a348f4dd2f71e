/*
 * Sets up the scene on Start. It forces the main camera to a 0.6 aspect ratio, makes every
 * GraphicRaycaster blocked by all object types, and shows or hides the banner according to
 * EnableBanner. In Update, Escape closes the first open popup among TermOfUse2, TermOfUse1 and
 * xmlTems, and otherwise toggles the quit dialog. Opening the dialog pauses audio and time and
 * hides the banner; closing it reverses all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
   

    public GameObject DialogQuit;

    GraphicRaycaster[] gr;

    public bool EnableBanner;

    public AppInAppAdsZoneB appads;
  

	// Use this for initialization
	void Start () {

        // Aspect is width over height, so 0.6 gives, for example, a 600 by 1000 view regardless of
        // the screen's own shape.
        GameObject.Find("Main Camera").GetComponent<Camera>().aspect = 0.6f;

        // FindObjectsOfType returns only active objects, so raycasters on objects that are
        // inactive at Start keep their previous blocking setting.
        gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];

        if (gr != null)
        {
            foreach (var item in gr)
            {
                item.blockingObjects = GraphicRaycaster.BlockingObjects.All;
                              
            }
        }

      

        if (this.EnableBanner == true)
        {
           

            MyAdsManager.ShowBanner();
        }
        else
        {
            

            MyAdsManager.HideBanner();
        }
	}
	
    // Update is called once per frame
    void Update()
    {
              
        if (Input.GetKeyDown(KeyCode.Escape))
        {          
            // Only one popup closes per Escape press, in this priority order. The quit dialog
            // opens only when none of the popups is open.
            if (GameObject.Find("TermOfUse2") != null && GameObject.Find("TermOfUse2").activeSelf == true)
            {
                GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
            }          
            else if (GameObject.Find("TermOfUse1") != null && GameObject.Find("TermOfUse1").activeSelf == true)
            {
                GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
            }
          
            else if (GameObject.Find("xmlTems") != null && GameObject.Find("xmlTems").activeSelf == true)
            {                 
                GameObject.Find("xmlTems").SetActive(false);
            }
            else if (this.DialogQuit != null)
            {
                showQuitDialog();
            }
        }
    }

    
    public void showQuitDialog()
    {
        // Each call flips the dialog's state, so the same method both opens and closes it.
        if (this.DialogQuit.activeInHierarchy == false)
        {


            AudioListener.pause = true;
            // A timeScale of 0 freezes scaled-time tweens and Invoke timers. Update still runs, so
            // Escape can close the dialog again.
            Time.timeScale = 0;
            if (this.EnableBanner==true)
            {
                MyAdsManager.HideBanner();
            }           
            this.DialogQuit.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            Time.timeScale = 1;
            if (this.EnableBanner == true)
            {
                MyAdsManager.ShowBanner();
            }
            this.DialogQuit.SetActive(false);
        }
    }
}
