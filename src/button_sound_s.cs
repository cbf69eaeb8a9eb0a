/*
 * Draws a centred sound button that switches the game's audio on and off and saves the choice
 * under the "sound" preference. Its layout and input handling match the fullscreen button, but one
 * button height lower. Each Update rebuilds the rectangle, waits five frames, tests touches and
 * then the mouse, and calls press on a new touch or click inside it. After input, Update reads the
 * saved preference into en, which OnGUI uses to fade the button when sound is off.
 */
using UnityEngine;

[System.Serializable]
public class button_sound_s : MonoBehaviour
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
	     /// <summary>
	     /// 1 when the saved "sound" value is exactly 1, else 0; a missing key reads as 0.
	     /// </summary>
	     int     en;

	public button_sound_s ()
	{
		scale= 1;
	}

	public virtual void  Start (){
		
		width			= Screen.width	*	(0.72f/4);
		height			= Screen.height	*	(0.624f/4);
		x				= Screen.width/2	-	width/2;
		y			 	= Screen.height	*	(1.096f/4);
		y			+= height;
		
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
		x				= Screen.width/2	-	width/2;
		y			 	= Screen.height	*	(1.096f/4);
		// On an 800 by 600 screen height is 72, so y is 164.4 plus 72, or 236.4.
		y			+= height;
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
		
		// Read every frame after input, so a press earlier in this Update already shows in the
		// same frame's OnGUI.
		if (PlayerPrefs.GetInt("sound")== 1){
			en = 1;
		}	else	{
			en = 0;
		};
	}

	public virtual void  FixedUpdate (){
	}

	public virtual void  OnGUI (){
		// At en 0 the button is drawn at half alpha to mark sound as off.
		if (en == 0) {
			GUI.color= new Color(1,1,1,0.5f);
		} else {
			GUI.color= new Color(1,1,1,1);
		};
		GUIUtility.ScaleAroundPivot (new Vector2(scale,scale), new Vector2(x+width/2,y+height/2));
		GUI.DrawTexture(new Rect (x,y,width,height),button_image);
	}

	public virtual void  press (){
		// Only these two scene names act; in any other scene a press does nothing.
		if (Application.loadedLevelName == "zm_arena") {
			// Any nonzero volume counts as on and is set to 0; only an exact 0 turns it back to 1.
			if (AudioListener.volume == 0){
				AudioListener.volume = 1;
				PlayerPrefs.SetInt("sound",1);
			} else {
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("sound",0);
			};
		};
		if (Application.loadedLevelName == "zm_menu") {
			if (AudioListener.volume == 0){
				AudioListener.volume = 1;
				PlayerPrefs.SetInt("sound",1);
			} else {
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("sound",0);
			};
		};
	}
	public virtual void Main(){}
}
