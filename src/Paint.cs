/*
 * Each frame, the sprite's texture is edited in place around a point: TargetBegin if set,
 * otherwise the mouse in world space. Draw copies texels from TargetTexture, and Clear sets their
 * alpha to zero. With ClearAwake, Start makes the whole texture transparent and counts the texels
 * whose channels are all positive. CheckPixel reports how many such texels exist now, as a
 * percentage of that count.
 */
using UnityEngine;

public class Paint : MonoBehaviour {
	public enum PaintType{
		Draw,Clear,Default
	};
	public PaintType myType = PaintType.Default ;
	public bool  ClearAwake ;
	public Texture2D TargetTexture ;
	private Texture2D texture ;
	public int RectPaint ;
	public int CountPixels ;
	public void SetTargetBegin(Transform T){
		TargetBegin = T ;
	}
	private Transform TargetBegin ;

	public void SetTargetTexture(Texture2D T){
		TargetTexture = T ;
	}
	void Awake(){
		
	}
	// Use this for initialization
	void Start () {
		texture = GetComponent<SpriteRenderer>().sprite.texture ;
		if(ClearAwake){
			Color[] newlist = texture.GetPixels();
			for (int i = 0;i < newlist.Length;i ++){
				// A texel counts only if r, g, b and a are all above zero, so black or transparent
				// texels are left out.
				if(newlist[i].r > 0 && newlist[i].g >0 && newlist[i].b>0 && newlist[i].a > 0)
					CountPixels ++ ;
				// Colour is kept and only alpha is cleared, so CheckPixel counts nothing until
				// Draw restores opaque texels.
				newlist[i] = new Color(newlist[i].r,newlist[i].g,newlist[i].b,0);
			}
			texture.SetPixels(newlist);
			texture.Apply();
			renderer.material.mainTexture = texture ;
		}
	}

	public float CheckPixel(){
		int count = 0 ;
		Color[] newlist = texture.GetPixels();
		for (int i = 0;i < newlist.Length;i ++){
			if(newlist[i].r > 0 && newlist[i].g >0 && newlist[i].b>0 && newlist[i].a > 0)
				count ++ ;
		}
		// For example, if CountPixels is 2000 and 500 texels are visible now, the result is 25.
		return (count *100f / CountPixels);
	}
	// Update is called once per frame
	void Update () {
		switch(myType){
			case PaintType.Clear :
				ClearTexure(TargetBegin);
				break;
			case PaintType.Draw :
				PaintTexture(TargetBegin);
				break;
			default:
				break;
		}
	}
	
	public void PaintTexture(Transform Target)
    {
		Vector3 pos = Vector3.zero;
		if(Target == null)
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		else
			pos = Target.transform.position ;
		pos -= transform.position;
        // The offset from the sprite's centre maps at 100 texels per world unit. An x offset of
        // 0.3 on a 256-wide texture gives texel 30 + 128 = 158.
        int texX = (int)(pos.x*100) + texture.width / 2;
        int texY = (int)(pos.y*100) + texture.height / 2;
        // Covers texX - RectPaint/2 up to texX + RectPaint/2 - 1 with integer division. RectPaint
        // 10 gives a 10-wide square, and 7 gives 6 wide.
        for (int i = texX - RectPaint/2; i < texX + RectPaint/2; i++)
           {
            for (int j = texY - RectPaint/2; j < texY + RectPaint/2 ; j++)
               {
				   Color c = TargetTexture.GetPixel(i,j);
                    texture.SetPixel(i, j, c);
                }
        }

        // Apply uploads the edited texels to the GPU, and without it the change would not be
        // drawn.
        texture.Apply();
		renderer.material.mainTexture = texture ;
    }

	private void ClearTexure(Transform Target)
	{
		Vector3 pos = Vector3.zero;
		if(Target == null)
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		else
			pos = Target.transform.position ;
		pos -= transform.position;
        int texX = (int)(pos.x*100) + texture.width / 2;
        int texY = (int)(pos.y*100) + texture.height / 2;
        for (int i = texX -RectPaint/2; i < texX + RectPaint/2; i++)
           {
            for (int j = texY - RectPaint/2; j < texY + RectPaint/2 ; j++)
               {
				  Color c = texture.GetPixel(i, j);
				   // Only alpha is zeroed, so a later Draw pass replaces these texels with
				   // TargetTexture colours.
				   c = new Color(c.r,c.g,c.b,0);
				   texture.SetPixel(i, j, c);
                }
        }
		
        texture.Apply();
		renderer.material.mainTexture = texture ;
	}
}
