/*
 * Scrolls the renderer's main texture offset. The offset is Time.time times each speed, so the
 * speeds are in texture units per second.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour {
	public float scrollSpeed_X=0.5f;
	public float scrollSpeed_Y=0.5f;
	
	public virtual void  Update (){
		float offset_x = Time.time * scrollSpeed_X;
		float offset_y = Time.time * scrollSpeed_Y;
		GetComponent<Renderer>().material.mainTextureOffset =new Vector2(offset_x,offset_y);
	}
}
