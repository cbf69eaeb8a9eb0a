using UnityEngine;

/// <summary>
/// Closes the settings overlay by destroying the object tagged "tag_settings" when clicked or
/// tapped.
/// </summary>
[System.Serializable]
public class button_close_s : MonoBehaviour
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

	public button_close_s ()
	{
		scale= 1;
	}

	/// <summary>
	/// Sets the first touch area from the screen size at start; Update keeps it on the drawn button.
	/// </summary>
	public virtual void  Start (){
		
		width			= Screen.width	*	(0.72f/4);
		height			= Screen.height	*	(0.624f/4);
		x				= Screen.width/2	-	width/2;
		// GUI coordinates run downward from the top. The close button sits two button heights
		// below the fullscreen button.
		y			 	= Screen.height	*	(1.096f/4);
		y			+= height*2;
		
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
		
		// Recomputed every frame so the drawn button follows the screen size. Height here is
		// 0.48/4 of the screen, smaller than the 0.624/4 used in Start.
		width			= Screen.width	*	(0.72f/4);
		height			= Screen.height	*	(0.48f/4);
		x				= Screen.width/2	-	width/2;
		y			 	= Screen.height	*	(1.096f/4);
		y			+= height*2;
		// The touch mask follows the drawn button, as the mouse test does.
		mask_x				=	x;
		mask_y				=	y;
		mask_width			=	width;
		mask_height			=	height;
		
		// Input is ignored for the first five frames. time then stays at 5, so input is checked on
		// every later frame.
		if (time < 5) {
			time++;
		};
		if (time == 5) {
			mouse_x			= Input.mousePosition.x;
			// Input.mousePosition has y running upward from the bottom; subtracting from
			// Screen.height gives GUI coordinates.
			mouse_y			= Screen.height - Input.mousePosition.y;
			
			if (Input.touchCount > 0){
				if (Input.GetTouch(0).phase == TouchPhase.Began){
					activate = 1;
				}
			} else {
				scale = 1;
			};
			
			if (activate == 1){
				// Once set, activate stays 1. After the first touch begins, every touch is
				// hit-tested against the touch area.
				for ( i = 0 ; i < Input.touchCount ; i ++){
					touch_x = Input.GetTouch(i).position.x;
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					
					if ((touch_x > mask_x)	&&	(touch_x < mask_x+mask_width)	&&	(touch_y > mask_y)	&&	(touch_y < mask_y+mask_height)) {
						scale = 1.1f;
						print("pressed");
						
						// Only the Began phase presses, so a held finger fires once.
						if (Input.GetTouch(i).phase == TouchPhase.Began){
							press();
						}
						
					};
				};
			};
			
			
			// Mouse hover grows the button to 1.05, holding the button to 1.1, and a click
			// presses. This runs after the touch block, so its result wins.
			if ((Screen.height - Input.mousePosition.y > y)	&&	(Screen.height - Input.mousePosition.y < y+height)	&&	(Input.mousePosition.x > x)	&&	(Input.mousePosition.x < x+width)) {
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
		// Scales around the button centre so it grows in place. The matrix stays in effect for the
		// rest of this OnGUI.
		GUIUtility.ScaleAroundPivot (new Vector2(scale,scale), new Vector2(x+width/2,y+height/2));
		GUI.DrawTexture(new Rect (x,y,width,height),button_image);
	}

	public virtual void  press (){
		Destroy (GameObject.FindGameObjectWithTag ("tag_settings"));
	}
	public virtual void Main(){}
}
