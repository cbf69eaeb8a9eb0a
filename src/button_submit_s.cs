/*
 * Provides a score-submit button that stays hidden and inert until me_now sets now to 1. Then
 * FixedUpdate presses it once, sends stop_score to "score_text" on every step, creates three
 * prefabs once, and moves the button to the right edge. press posts the score if was_login
 * reported a login. Otherwise it opens the leaderboard or the login and sets wait_login so the
 * score is posted later. After was_submit, wait_board counts fixed steps until the leaderboard
 * opens. Every command goes by SendMessage to "id_plugin".
 */
using System;
using UnityEngine;

[Serializable]
public class button_submit_s : MonoBehaviour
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
	private int submitted;
	private int login;
	private int wait_login;
	private int wait_board;
	private int wait_time;
	private int score;
	public int now = 0;
	private int one_create = 0;
	public GameObject new_games;
	public GameObject y8_logo;
	public GameObject id_logo;
	private int one_press;
	
	public virtual void  Start () 
	{
		y = Screen.height * 0.7f;
		width = Screen.width * 0.12f;
		height = Screen.height * 0.22f;
		// On a 1000-wide screen: width = 120 and x = 500 + 3 = 503, just right of centre.
		x = (Screen.width / 2) + (width * 0.025f);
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
		if (now == 1)
		{
			// one_press is still 0 during this automatic press, so a player who isn't logged in
			// gets the leaderboard. Every later press takes the login branch instead.
			if (one_press == 0)
			{
				press();
				one_press = 1;
			}
			GameObject.Find("score_text").SendMessage("stop_score");
			if (one_create == 0)
			{
				one_create = 1;
				// one_create keeps these three prefabs from being created on every fixed step.
				Instantiate(new_games, Vector3.zero, Quaternion.Euler(0, 0, 0));
				Instantiate(y8_logo, Vector3.zero, Quaternion.Euler(0, 0, 0));
				Instantiate(id_logo, Vector3.zero, Quaternion.Euler(0, 0, 0));
			}
			y = Screen.height * 0.3f;
			width = Screen.width * 0.22f;
			height = Screen.height * 0.15f;
			// The button is right-aligned with a 10-pixel margin: on a 1000-wide screen width =
			// 220 and x = 770.
			x = Screen.width - width - 10;
			// The touch mask follows the drawn button, as the mouse test does.
			mask_x = x;
			mask_y = y;
			mask_width = width;
			mask_height = height;
			// wait_board counts from the 0 that press set, and only while submitted is 1. When it
			// equals wait_time (20 after a logged-in press, 160 otherwise), the leaderboard opens
			// and counting stops.
			if (submitted == 1)
			{
				wait_board++;
				if (wait_board == wait_time)
				{
					submitted = 0;
					GameObject.Find("id_plugin").SendMessage("LeaderboardExampleCode");
					print("open_leaderboard");
				}
			}
			// This sends a score that waited for a login. It runs once, as soon as was_login(1)
			// arrives after a press made while logged out.
			if (wait_login == 1 && login == 1)
			{
				wait_login = 0;
				GameObject.Find("id_plugin").SendMessage("PostScoreExampleCode", score);
			}
		}
	}
	
	public virtual void  Update () 
	{
		// Before me_now, Update reads no input, so the hidden button can't be pressed.
		if (now == 1)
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
						touch_y = Screen.height - Input.GetTouch(i).position.y;
						// Touches are tested against the mask, which FixedUpdate copies from the
						// moved rectangle.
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
		// Depth 1000 draws behind every GUI element with a lower depth.
		GUI.depth = 1000;
		if (now == 1)
		{
			GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
			GUI.DrawTexture(new Rect(x, y, width, height), button_image);
		}
	}
	
	public virtual void  press () 
	{
		if (now == 1)
		{
			// Resetting here restarts the wait before the leaderboard opens, so a second press
			// delays it.
			wait_board = 0;
			if (login == 1)
			{
				wait_time = 20;
				GameObject.Find("id_plugin").SendMessage("PostScoreExampleCode", score);
			}
			else
			{
				wait_time = 160;
				wait_login = 1;
				if (one_press == 0)
				{
					GameObject.Find("id_plugin").SendMessage("LeaderboardExampleCode");
				}
				else
				{
					GameObject.Find("id_plugin").SendMessage("LoginRegisterExampleCode");
				}
			}
		}
	}
	
	public virtual void  was_submit () 
	{
		submitted = 1;
	}
	
	public virtual void  was_login (int value) 
	{
		login = value;
	}
	
	public virtual void  set_score (int value) 
	{
		score = value;
	}
	
	public virtual void  me_now () 
	{
		now = 1;
	}
	
	public virtual void  Main () 
	{
	}
	
}
