using UnityEngine;
using UnityEngine.UI;

public class MnGlobFX : MonoBehaviour {
	
	float alphazxc;
	Color rezcolor;
	public float speed = 0.001f;
	public float speed2 = 0.001f;
	bool varb1;
	int timeoutx;
	public int timeout = 55;
	public float ogrAlpha = 0.4f;
	
	void Start () {
		
		rezcolor = GetComponent<Text>().color;
		GetComponent<Text>().color = new Color(rezcolor.r,rezcolor.g,rezcolor.b, 0);
	}
	
	void FixedUpdate () {
		
		
		if(!varb1)
		{
			alphazxc += speed;
			
			if(alphazxc<(ogrAlpha))
			{
				GetComponent<Text>().color = new Color(rezcolor.r,rezcolor.g,rezcolor.b, alphazxc);
			}
			if(alphazxc>(ogrAlpha))
			{
				varb1=true;
			}
		}
		
		if(varb1)
		{
			timeoutx++;
			if(timeoutx>timeout)
			{
				alphazxc-=speed2;
				
				if(alphazxc>0)
				{
					GetComponent<Text>().color = new Color(rezcolor.r,rezcolor.g,rezcolor.b, alphazxc);
				}
			}
		}	
	}
}
