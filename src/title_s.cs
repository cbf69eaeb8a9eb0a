/*
 * Draws a wide banner image near the top of the screen, and Update reads no input. Start sets a
 * first rectangle and mask, then each Update replaces it: x is fixed at 10 pixels, width is 88
 * percent of the screen, and y and height come from the screen height.
 */
using UnityEngine;

[System.Serializable]
public class title_s : MonoBehaviour
{

	public Texture2D button_image;
	float scale;
	
	[HideInInspector]public	float    touch_x;
	[HideInInspector]public	float    touch_y;
	[HideInInspector]public	float    width;
	[HideInInspector]public	float    height;
	[HideInInspector]public	float    mask_width;
	[HideInInspector]public	float    mask_height;
	[HideInInspector]public	float    x;
	[HideInInspector]public	float    y;
	[HideInInspector]public	float    mask_x;
	[HideInInspector]public	float    mask_y;
	     float    test_x;
	     float    test_y;
	     float    test_width;
	     float    test_height;
	     int     time;
	     int     i;
	     float    mouse_x;
	     float   mouse_y;
	     int     activate;

	public title_s ()
	{
		scale= 1;
	}

	public virtual void  Start (){
		
		x				= Screen.width	*	(1.144f/4);
		y			 	= Screen.height	*	(0.096f/4);
		
		width			= Screen.width	*	(1.936f/4);
		height			= Screen.height	*	(0.672f/4);
		
		mask_width			=	width;
		mask_height			=	height;
		
		mask_x				=	x;
		mask_y				=	y;
		if (mask_width!=	width){
			test_x = mask_width-width;
			mask_x-= test_x/2;
		};
		
		if (mask_height!=	height){
			test_y = mask_height-height;
			mask_y-= test_y/2;
		};
	}

	public virtual void  Update (){
		
		y			 	= Screen.height	*	(0.096f/4);
		
		width			= Screen.width	*	( 3.52f/4);
		height			= Screen.height	*	(0.672f/4);
		
		x = 10;
	}


	public virtual void  OnGUI (){
				
		// A larger GUI.depth draws further back, so this banner sits behind GUI layers with
		// smaller depth.
		GUI.depth = 10000;
		// scale is only set to 1 in the constructor, so this pivot scaling leaves the banner at
		// its normal size.
		GUIUtility.ScaleAroundPivot (new Vector2(scale,scale), new Vector2(x+width/2,y+height/2));
		GUI.DrawTexture(new Rect (x,y,width,height),button_image);
	}

	public virtual void  press (){
		print("!!!!!!!!!!!!!!!!!!");
	}
	public virtual void Main(){}
}
