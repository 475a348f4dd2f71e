using UnityEngine;

public class intro : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Needs an AudioSource on this object. Playback begins 1.5 seconds after Start.
        AudioSource sounds = GetComponent<AudioSource>();
        sounds.PlayDelayed(1.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
