/*
 * Shows a promotional sprite taken from the LoadXmlImage on the LoadAdsApp object, or hides itself
 * when there is no connection or no data. isFirst picks the first set (mySprite, GooglePlayId) or
 * the end set (mySpriteEnd, GooglePlayIdEnd). gotoLink destroys this object and opens the store
 * page for the chosen id, and DestroyXmlImage only removes the object.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour
{
    public SpriteRenderer myXmlImage;
    public bool isFirst;
    TestConnect Testconnect;
    LoadXmlImage loadXmlImage;

    // Use this for initialization
    void Awake()
    {
        // Both branches run the same steps and differ only in which sprite and id they read.
        if (isFirst)
        {
            // LoadAdsApp must exist in the scene with both LoadXmlImage and TestConnect, or these
            // lookups throw.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                // Deactivating does not end Awake, so the Connected check below still runs; if
                // Connected is false it is skipped and the object stays hidden.
                gameObject.SetActive(false);
            }
            if (Testconnect.Connected)
            {
                // String == handles null without throwing, so comparing with string.Empty before
                // the null check is harmless.
                if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    // The sprite is assigned only when both a sprite and a non-empty id are
                    // present.
                    myXmlImage.sprite = loadXmlImage.mySprite;
                }
            }
        }

        else
        {
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                gameObject.SetActive(false);
            }
            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    // Same rule as the first set, applied to the end sprite and id.
                    myXmlImage.sprite = loadXmlImage.mySpriteEnd;
                }
            }
        }
    }

    void gotoLink()
    {
        if(isFirst)
        {
            if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null)
            {
                Destroy(gameObject);
                // Destroy is deferred to the end of the frame, so OpenURL still runs after it.
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
            }
        }
        
        else
        {
            if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null)
            {
                Destroy(gameObject);
                // Opens the store details page for the end id.
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
            }
        }
    }

    void DestroyXmlImage()
    {
        // Removes the object without opening any link.
        Destroy(gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
