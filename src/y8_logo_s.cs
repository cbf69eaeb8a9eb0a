/*
 * Draws a logo button near the lower-left corner that fades in and, when tapped or clicked, sends
 * "ClickedMoreGames" to the object named "WebCheckGameObject". Update recomputes the rectangle and
 * touch mask from the screen size every frame. While active is 1 it also reads input from the
 * fifth frame on and sets scale for hover or press. no_active stops input handling but leaves the
 * logo drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class y8_logo_s : MonoBehaviour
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
	private int step = 0;
	private float alpha;
	private int active = 1;
	
	public virtual void  Start () 
	{
		x = Screen.width * 0.02f;
		y = Screen.height * 0.7759971f;
		width = Screen.width * 0.182f;
		height = Screen.height * 0.196f;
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
		// FixedUpdate isn't called while timeScale is 0, so the logo starts fully opaque if the
		// game is paused.
		if (Time.timeScale == 0)
		{
			alpha = 1;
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
		x = Screen.width * 0.02f;
		y = Screen.height * 0.7759971f;
		width = Screen.width * 0.182f;
		height = Screen.height * 0.196f;
		// The touch mask follows the drawn button, as the mouse test does.
		mask_x = x;
		mask_y = y;
		mask_width = width;
		mask_height = height;
		// After no_active, input is skipped and scale keeps its last value.
		if (active == 1)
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
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// activate latches on the first began touch and is never cleared here.
						activate = 1;
					}
				}
				else
				{
					scale = 1;
				}
				if (activate == 1)
				{
					for (i = 0; i < Input.touchCount; i++)
					{
						touch_x = Input.GetTouch(i).position.x;
						// Converts touch y into GUI coordinates, which grow downward, to match the
						// mask.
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
				// Hover sets scale to 1.05 and a held button sets 1.1; a mouse outside falls
				// through to reset scale to 1.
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
	
	public virtual void  OnGUI () 
	{
		// The logo is drawn whatever active is, so after no_active it stays visible but doesn't
		// respond.
		GUI.color = new Color(1, 1, 1, alpha);
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), button_image);
	}
	
	public virtual void  press () 
	{
		GameObject.Find("WebCheckGameObject").SendMessage("ClickedMoreGames");
	}
	
	public virtual void  no_active () 
	{
		print("no_active");
		active = 0;
	}
	
	public virtual void  Main () 
	{
	}
	
}
