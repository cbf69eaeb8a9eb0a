/*
 * Draws an image near the lower-left corner that fades in and keeps its rectangle matched to the
 * screen size every frame. It reads no input, so nothing here calls press. no_active hides the
 * image for good.
 */
using System;
using UnityEngine;

[Serializable]
public class new_games_s : MonoBehaviour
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
	private float alpha;
	private int step = 0;
	private int active = 1;
	
	public virtual void  Start () 
	{
		x = Screen.width * 0.03f;
		y = Screen.height * 0.7219978f;
		width = Screen.width * 0.168f;
		height = Screen.height * 0.05f;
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
		// FixedUpdate doesn't run while timeScale is 0, so without this the image would stay
		// invisible on a paused screen.
		if (Time.timeScale == 0)
		{
			alpha = 1;
		}
	}
	
	public virtual void  Update () 
	{
		x = Screen.width * 0.03f;
		y = Screen.height * 0.7219978f;
		width = Screen.width * 0.168f;
		height = Screen.height * 0.05f;
	}
	
	public virtual void  FixedUpdate () 
	{
		// The fade starts after 30 fixed steps and reaches 1 about 50 steps later.
		step++;
		if (step > 30)
		{
			if (!(alpha >= 1))
			{
				alpha += 0.02f;
			}
		}
	}
	
	public virtual void  OnGUI () 
	{
		// After no_active the image stops drawing, and nothing here sets active back to 1.
		if (active == 1)
		{
			GUI.color = new Color(1, 1, 1, alpha);
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
			GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		}
	}
	
	public virtual void  press () 
	{
		print("!!!!!!!!!!!!!!!!!!");
	}
	
	public virtual void  no_active () 
	{
		active = 0;
	}
	
	public virtual void  Main () 
	{
	}
	
}
