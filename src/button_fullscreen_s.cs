/*
 * Draws a dimming sheet over the whole screen and, on top of it, a centred button that toggles
 * fullscreen mode when tapped or clicked. Each Update rebuilds the button rectangle from the
 * current screen size and copies it into the touch mask. After a five-frame delay it tests touches
 * and then the mouse against that rectangle. Both tests write scale, which OnGUI uses to enlarge
 * the button around its centre.
 */
using UnityEngine;

[System.Serializable]
public class button_fullscreen_s : MonoBehaviour
{

	public Texture2D button_image;
	float scale;
	
	[HideInInspector]public	float    touch_x;
	[HideInInspector]public	float    touch_y;
	[HideInInspector]public	float    width;
	[HideInInspector]public	float    height;
	[HideInInspector]public	float    mask_width;
	[HideInInspector]public	float    mask_height;
	/// <summary>
	/// x and y are the top-left corner in GUI space, where y grows downward; touch and mouse y are
	/// flipped into this space by subtracting them from Screen.height.
	/// </summary>
	[HideInInspector]public	float    x;
	[HideInInspector]public	float    y;
	[HideInInspector]public	float    mask_x;
	[HideInInspector]public	float    mask_y;
	     float    test_x;
	     float    test_y;
	     float    test_width;
	     float    test_height;
	     /// <summary>
	     /// Counts Update calls up to 5 and then stays there, so input is read from the fifth
	     /// Update on.
	     /// </summary>
	     int     time;
	     int     i;
	     float    mouse_x;
	     float   mouse_y;
	     /// <summary>
	     /// Becomes 1 at the first frame whose touch index 0 is in the Began phase and is never
	     /// cleared, so after that every touch is tested each frame.
	     /// </summary>
	     int     activate;
	public Texture2D black;

	public button_fullscreen_s ()
	{
		scale= 1;
	}

	public virtual void  Start (){
		
		width			= Screen.width	*	(0.72f/4);
		// The first touch area uses this taller height; Update moves it to the shorter drawn one.
		height			= Screen.height	*	(0.624f/4);
		x				= Screen.width/2	-	width/2;
		y			 	= Screen.height	*	(1.096f/4);
		 		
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
		
		width			= Screen.width	*	(0.72f/4);
		height			= Screen.height	*	(0.48f/4);
		// For an 800 by 600 screen: width 144, x 328, height 72, y 164.4.
		x				= Screen.width/2	-	width/2;
		y			 	= Screen.height	*	(1.096f/4);
		// The touch mask follows the drawn button, as the mouse test does.
		mask_x				=	x;
		mask_y				=	y;
		mask_width			=	width;
		mask_height			=	height;
		
		if (time < 5) {
			time++;
		};
		if (time == 5) {
			mouse_x			= Input.mousePosition.x;
			mouse_y			= Screen.height - Input.mousePosition.y;
			
			if (Input.touchCount > 0){
				if (Input.GetTouch(0).phase == TouchPhase.Began){
					activate = 1;
				}
			} else {
				scale = 1;
			};
			
			if (activate == 1){
				for ( i = 0 ; i < Input.touchCount ; i ++){
					touch_x = Input.GetTouch(i).position.x;
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					
					if ((touch_x > mask_x)	&&	(touch_x < mask_x+mask_width)	&&	(touch_y > mask_y)	&&	(touch_y < mask_y+mask_height)) {
						scale = 1.1f;
						print("pressed");
						
						if (Input.GetTouch(i).phase == TouchPhase.Began){
							press();
						}
						
					};
				};
			};
			
			
			// The mouse test uses the per-frame drawn rectangle, as the touch area does.
			if ((Screen.height - Input.mousePosition.y > y)	&&	(Screen.height - Input.mousePosition.y < y+height)	&&	(Input.mousePosition.x > x)	&&	(Input.mousePosition.x < x+width)) {
				// This mouse block runs after the touch loop, so its scale value replaces the one
				// the touch loop set in the same frame.
				scale = 1.05f;
				
				if (Input.GetMouseButton(0)) {
					scale= 1.1f;
				};
				
				// A tap also clicks the emulated mouse; the touch loop has pressed for it.
				if (Input.GetMouseButtonDown(0) && Input.touchCount == 0){
					press();
				}
			}	else{
				scale = 1;
			};
			
		};
		
	}


	public virtual void  OnGUI (){
		GUI.depth = 500;
		
		// The half-alpha black sheet is drawn before the scale matrix is set, so only the button
		// is enlarged; color is then restored so the button draws opaque.
		GUI.color= new Color(1,1,1,0.5f);
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height),black);
		GUI.color= new Color(1,1,1,1);
		
		GUIUtility.ScaleAroundPivot (new Vector2(scale,scale), new Vector2(x+width/2,y+height/2));
		GUI.DrawTexture(new Rect (x,y,width,height),button_image);
	}

	public virtual void  press (){
		Screen.fullScreen = !Screen.fullScreen;
	}
	public virtual void Main(){}
}
