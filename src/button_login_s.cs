/*
 * Shows a login button until was_login sets login to a nonzero value, and then shows the empty
 * texture with a greeting built from the name given to user_name. Before login, presses send
 * "LoginRegisterExampleCode" to the object named "id_plugin". was_login and user_name take their
 * values from messages. Layout and input are skipped for as long as an object named
 * "setting_set(Clone)" exists. FixedUpdate fades the graphic in after 30 fixed steps, and OnGUI
 * reads alpha and scale to draw it.
 */
using System;
using UnityEngine;

[Serializable]
public class button_login_s : MonoBehaviour
{
	public Texture2D button_image;
	[HideInInspector]
	public float touch_x, touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	private float scale = 1;
	private float test_x, test_y;
	private float test_width, test_height;
	private int time, i;
	private float mouse_x, mouse_y;
	private int activate;
	public Texture2D empty;
	private int login = 0;
	public GUIStyle font;
	public GUIStyle font_shadow;
	public GUIStyle font2;
	public GUIStyle font_shadow2;
	private string player_name;
	private float alpha;
	private int step = 0;
	private float base_size;
	private int one_load = 0;
	
	public virtual void  Start () 
	{
		// base_size is the reference width for the greeting text: OnGUI scales it by Screen.width
		// / 845, so a 1690-wide screen draws it at twice the size.
		base_size = 845;
		x = Screen.width * 0.7799971f;
		y = Screen.height * 0.45f;
		width = Screen.width * 0.2060001f;
		height = Screen.height * 0.1379999f;
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		if (mask_width != width)
		{
			float  mask_offset = mask_width - width;
			mask_x -= mask_offset / 2;
		}
		if (mask_height != height)
		{
			float  mask_offset = mask_height - height;
			mask_y -= mask_offset / 2;
		}
	}
	
	public virtual void  FixedUpdate () 
	{
		step++;
		if (step > 30)
		{
			if (!(alpha >= 1))
			{
				alpha += 0.02f;
			}
		}
	}
	
	public virtual void  Update () 
	{
		// While the settings object exists, the rectangle keeps its last values and touches and
		// clicks are ignored.
		if (GameObject.Find("setting_set(Clone)") == null)
		{
			x = Screen.width * 0.7799971f;
			y = Screen.height * 0.45f;
			width = Screen.width * 0.2060001f;
			height = Screen.height * 0.1379999f;
			// The touch mask follows the drawn button, as the mouse test does.
			mask_x = x;
			mask_y = y;
			mask_width = width;
			mask_height = height;
			// Once login is nonzero, all input handling stops, including the five-frame counter,
			// so the greeting can't be pressed.
			if (login == 0)
			{
				if (time < 5)
				{
					time++;
				}
				if (time == 5)
				{
					mouse_x = Input.mousePosition.x;
					mouse_y = Screen.height - Input.mousePosition.y;
					if (Input.touchCount > 0)
					{
						// As with the other buttons, activate latches on the first began touch and
						// is never cleared here.
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							activate = 1;
						}
					}
					else
					{
						scale = 1;
					}
					// Touches are tested against the mask rectangle, which follows the drawn
					// button.
					if (activate == 1)
					{
						for (i = 0; i < Input.touchCount; i++)
						{
							touch_x = Input.GetTouch(i).position.x;
							// Flips touch y into GUI coordinates, where y grows downward, so it
							// can be compared with the mask.
							touch_y = Screen.height - Input.GetTouch(i).position.y;
							if (!(touch_x <= mask_x || touch_x >= mask_x + mask_width || touch_y <= mask_y || touch_y >= mask_y + mask_height))
							{
								scale = 1.1f;
								print("pressed");
								if (Input.GetTouch(i).phase == TouchPhase.Began)
								{
									press();
								}
							}
						}
					}
					// The mouse is tested against the drawn rectangle itself: hover gives scale
					// 1.05 and a held button gives 1.1.
					if (!(Screen.height - Input.mousePosition.y <= y || Screen.height - Input.mousePosition.y >= y + height || Input.mousePosition.x <= x || Input.mousePosition.x >= x + width))
					{
						scale = 1.05f;
						if (Input.GetMouseButton(0))
						{
							scale = 1.1f;
						}
						// A tap also clicks the emulated mouse; the touch loop has pressed for it.
						if (Input.GetMouseButtonDown(0) && Input.touchCount == 0)
						{
							press();
						}
						return;
					}
					scale = 1;
				}
			}
		}
	}
	
	public virtual void  OnGUI () 
	{
		GUI.color = new Color(1, 1, 1, alpha);
		// A lower GUI.depth draws on top, so this sits above depth 1000 and below depth 10.
		GUI.depth = 100;
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		if (login == 0)
		{
			GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y, width, height), empty);
			// The text scale multiplies onto the press scale already in GUI.matrix, so the name
			// grows both with screen width and on hover.
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / base_size, Screen.width / base_size), new Vector2(x + width / 2, y + height / 2));
			// The shadow is drawn first, 2 pixels down and right, so the main label lands over it.
			GUI.Label(new Rect(x + 2, y + 2, width, height), player_name + "!", font_shadow);
			GUI.Label(new Rect(x, y, width, height), player_name + "!", font);
			// The matrix is reset so that the welcome line takes only the width-based scale, now
			// pivoted at half the screen height.
			GUI.matrix = Matrix4x4.identity;
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / base_size, Screen.width / base_size), new Vector2(x + width / 2, Screen.height * 0.5f));
			// The rectangle spans the whole screen height from the top, so where "Welcome,"
			// appears depends on the alignment of font2 and the trailing newlines.
			GUI.Label(new Rect(x + 2, 2, width, Screen.height * 1), "Welcome,\n\n\n", font_shadow2);
			GUI.Label(new Rect(x, 0, width, Screen.height * 1), "Welcome,\n\n\n", font2);
		}
	}
	
	public virtual void  press () 
	{
		GameObject.Find("id_plugin").SendMessage("LoginRegisterExampleCode");
	}
	
	public virtual void  was_login (int value) 
	{
		// one_load goes from 0 to 1 only on the first call with value 1, so it records that a
		// login was seen once.
		login = value;
		if (login == 1 && one_load == 0)
		{
			one_load++;
		}
	}
	
	public virtual void  user_name (string value) 
	{
		// A null name concatenates as empty, so the label would read just "!".
		player_name = value;
	}
	
	public virtual void  Main () 
	{
	}
	
}
