/*
 * Cycles this object's sprite through imgs and remembers the choice in PlayerPrefs under the
 * object's name. Awake restores a saved non-zero index. ChangeItem advances to the next entry,
 * wraps after the last, and hides the object when the chosen entry is null.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

    public Sprite[] imgs;
    SpriteRenderer render;
    /// <summary>
    /// One-based position in imgs of the shown sprite; the saved value is size - 1. It stays 0 when
    /// nothing non-zero was saved.
    /// </summary>
    int size;
	// Use this for initialization
	void Awake () {


        // A saved 0 leaves the sprite set in the scene and size at 0, so the first ChangeItem
        // shows imgs[0].
        if (PlayerPrefs.GetInt(gameObject.name) != 0)
        {
            render = GetComponent<SpriteRenderer>();
            size = PlayerPrefs.GetInt(gameObject.name) + 1;
            if (imgs[PlayerPrefs.GetInt(gameObject.name)] != null)
            {
                render.sprite = imgs[PlayerPrefs.GetInt(gameObject.name)];
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
	}
    void Start()
    {
       
         
    }
	// Update is called once per frame
	void Update () {
       
	}
    public void ChangeItem()
    {
        Debug.Log("change "+size);
        gameObject.SetActive(true);
        render = GetComponent<SpriteRenderer>();
        // Example with three images: a size of 1 becomes 2 and shows imgs[1], while a size of 3
        // wraps to 1 and shows imgs[0].
        if (size < imgs.Length)
        {
            size++;
        }
        else
        {
            size = 1;
        }
        if (imgs[size-1] != null)
        {
            render.sprite = imgs[size-1];
        }
        else
        {
            gameObject.SetActive(false);
        }
       
        PlayerPrefs.SetInt(gameObject.name, size-1);
    }

}
