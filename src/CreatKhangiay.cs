/*
 * A hover-scaled button. When clicked, it plays the click sound, hides Help and shows Prefab.
 */
using UnityEngine;

public class CreatKhangiay : MonoBehaviour {

    public GameObject Prefab;
    public GameObject Help;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseEnter()
    {
        transform.localScale = new Vector3(1.1f, 1.1f, 1);
    }
    void OnMouseExit()
    {
        transform.localScale = new Vector3(1, 1, 1);
    }

    void OnMouseUpAsButton()
    {
        if (GameObject.Find("BG") != null)
        {
            (GameObject.Find("BG")).GetComponent<Sound>().PlayAudioClick();
        }
        Help.SetActive(false);
        // The scale is reset here because, once the collider is disabled, no OnMouseExit will
        // arrive to undo the hover size.
        transform.localScale = new Vector3(1, 1, 1);
        Prefab.SetActive(true);
        // Turning off the collider stops all further mouse events, so the button works only once.
        collider2D.enabled = false;

    }
}
