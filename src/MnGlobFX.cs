/*
 * Fades a Text in and out over fixed steps: Start hides it, alpha rises by speed until it passes
 * ogrAlpha, holds for timeout steps, then falls by speed2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MnGlobFX : MonoBehaviour {
	
	float alpha;
	Color baseColor;
	public float speed = 0.001f;
	public float speed2 = 0.001f;
	bool fadedIn;
	int heldFor;
	public int timeout = 55;
	public float ogrAlpha = 0.4f;
	
	void Start () {
		
		baseColor = GetComponent<Text>().color;
		GetComponent<Text>().color = new Color(baseColor.r,baseColor.g,baseColor.b, 0);
	}
	
	void FixedUpdate () {
		
		
		if(!fadedIn)
		{
			alpha += speed;
			
			// Writes only below the cap; with speed 0.001 and ogrAlpha 0.4 this takes about 400
			// steps.
			if(alpha<(ogrAlpha))
			{
				GetComponent<Text>().color = new Color(baseColor.r,baseColor.g,baseColor.b, alpha);
			}
			if(alpha>(ogrAlpha))
			{
				fadedIn=true;
			}
		}
		
		if(fadedIn)
		{
			heldFor++;
			if(heldFor>timeout)
			{
				alpha-=speed2;
				
				// Once alpha drops to 0 or below, nothing is written and the last positive value
				// stays.
				if(alpha>0)
				{
					GetComponent<Text>().color = new Color(baseColor.r,baseColor.g,baseColor.b, alpha);
				}
			}
		}	
	}
}
