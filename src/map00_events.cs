/*
 * Main-menu handlers wired to UI events. Toggles set the quality level, and buttons play a click,
 * show or hide windows, load a scene, quit, or resume play. A fade needs setTexture and setLevel
 * before fadeLevel. FixedUpdate then raises time, OnGUI draws the texture with that alpha, and the
 * scene loads once time reaches 1.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class map00_events : MonoBehaviour
{
	public Toggle toggleLow;
	public Toggle toggleGood;
	public Toggle toggleBest;

	/**
	 * Just a free-for-all script.
	 * At the moment here are all elements that should only happen in the main menu, like starting a game.
	 */

	private bool fade;
	private float time;
	private Texture black;
	private string lvl;
	// Use this for initialization
	void Start()
	{
		toggleLow.onValueChanged.AddListener(switchGraphicToLow);
		toggleGood.onValueChanged.AddListener(switchGraphicToGood);
		toggleBest.onValueChanged.AddListener(switchGraphicToBest);
	}

	// Update is called once per frame
	void FixedUpdate()
	{
		if(fade)
		{
			// At a 0.02 s fixed step, 0.005 per step reaches 1 after 200 steps, about four
			// seconds.
			time += 0.005f;
		}

		if(time >= 1)
		{
			Application.LoadLevel(lvl);
		}
	}
	public void click()
	{
		GameObject.Find("snd").GetComponent<AudioSource>().Play();
	}

	public void setTexture(Texture t)
	{
		black = t;
	}

	public void setLevel(string level)
	{
		lvl = level;
	}

	public void fadeLevel()
	{
		fade = true;
	}

	public void quit()
	{
		Application.Quit();
	}

	public void enableWnd(GameObject wnd)
	{
		wnd.SetActive(true);
	}
	public void disableWnd(GameObject wnd)
	{
		wnd.SetActive(false);
	}

	public void switchGraphicToLow(bool on)
	{
		// Off events are ignored, so only the toggle switched on changes the level; 0, 1 and 2
		// follow the order of the quality list.
		if(on == true)
		{
			QualitySettings.SetQualityLevel(0);
		}
	}

	public void switchGraphicToGood(bool on)
	{
		if(on == true)
		{
			QualitySettings.SetQualityLevel(1);
		}
	}

	public void switchGraphicToBest(bool on)
	{
		if(on == true)
		{
			QualitySettings.SetQualityLevel(2);
		}
	}

	public void loadLevel(string level)
	{
		Application.LoadLevel(level);
	}

	public void resume()
	{
		GameObject.FindGameObjectWithTag("Menu").SetActive(false);
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		GameObject.FindGameObjectWithTag("Player").GetComponent<FirstPersonController>().enabled = true;
		Time.timeScale = 1;
	}

	void OnGUI()
	{
		if(fade)
		{
			GUI.color = new Color(1,1,1, time);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
	}



}
