using UnityEngine;

/// <summary>
/// Sets the render order and optionally destroys the object after timeLife seconds, both from
/// Awake.
/// </summary>
public class SortingLayer : MonoBehaviour {
	public bool IsSortLayer;
	public bool IsDestroy;
	public int layer ;
	public float timeLife ;

	void Awake () {
		if(IsSortLayer)
			renderer.sortingOrder = layer ;
		if(IsDestroy)
			Invoke("Kill",timeLife);
	}

	void Kill(){
		Destroy(gameObject);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
