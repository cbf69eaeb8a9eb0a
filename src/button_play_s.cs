/*
 * Draws the play button in the top slot. In "zm_menu" a press starts the arena. In "zm_arena" a
 * press resumes the paused game, or, once button_submit_s.now is 1, shows replay_image and reloads
 * the arena. In the menu scene, Start also writes a default for the "sound" preference and mutes
 * audio when that preference is 0. Layout, the five-frame input delay, the touch and mouse hit
 * tests, hover scaling and the alpha fade work the same way as in the other buttons.
 */
using UnityEngine;
using System;

[System.Serializable]
public class button_play_s : MonoBehaviour
{
    public Texture2D button_image;
    [HideInInspector]
    public float touch_x;
    [HideInInspector]
    public float touch_y;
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
    private float scale;

    public button_play_s()
    {
        scale = 1;
    }

    private float test_x;
    private float test_y;
    private float test_width;
    private float test_height;
    private int time;
    private int i;
    private float mouse_x;
    private float mouse_y;
    private int activate;
    private button_submit_s button_submit_s;
    public Texture2D replay_image;
    private float alpha;
    private int step;
    public virtual void Start()
    {
        x = Screen.width * 0.02f;
        y = Screen.height * 0.3080003f;
        width = Screen.width * 0.2f;
        height = Screen.height * 0.1099999f;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if (mask_width != width)
        {
            float deltaX = mask_width - width;
            mask_x -= deltaX / 2;
        }
        if (mask_height != height)
        {
            float deltaY = mask_height - height;
            mask_y -= deltaY / 2;
        }
        if (Application.loadedLevelName == "zm_arena")
            button_submit_s = GameObject.Find("button_submit").GetComponent("button_submit_s") as button_submit_s;
        if (Application.loadedLevelName == "zm_menu")
        {
            // PlayerPrefs.GetString returns an empty string for a missing key, so an empty
            // "sound1" marks the first run. On that run, sound is set to 1 and the marker is
            // stored, so this default is written only once.
            if (PlayerPrefs.GetString("sound1") == string.Empty)
            {
                PlayerPrefs.SetString("sound1", "1");
                PlayerPrefs.SetInt("sound", 1);
            }
            // Only muting happens here. A volume already at 0 is not raised when "sound" is 1.
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                // Mutes through the global listener volume.
                AudioListener.volume = 0;
            }
        }
        if (Time.timeScale == 0)
            alpha = 1;
    }

    public virtual void Update()
    {
        if (GameObject.Find("button_close") == null)
        {
            // The texture swap is never undone. Once now has been 1, this instance keeps showing
            // replay_image.
            if (Application.loadedLevelName == "zm_arena")
                if (button_submit_s.now == 1)
                    button_image = replay_image;
            x = Screen.width * 0.02f;
            y = Screen.height * 0.3080003f;
            width = Screen.width * 0.2f;
            // There is no y offset, so this button takes the top slot. The other buttons sit one
            // or two heights below it.
            height = Screen.height * 0.12f;
            // The touch mask follows the drawn button, as the mouse test does.
            mask_x = x;
            mask_y = y;
            mask_width = width;
            mask_height = height;
            if (time < 5)
                time++;
            if (time == 5)
            {
                mouse_x = Input.mousePosition.x;
                mouse_y = Screen.height - Input.mousePosition.y;
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                        activate = 1;
                }
                else scale = 1;
                if (activate == 1)
                {
                    i = 0;
                    while (i < Input.touchCount)
                    {
                        touch_x = Input.GetTouch(i).position.x;
                        touch_y = Screen.height - Input.GetTouch(i).position.y;
                        if (!(touch_x <= mask_x) && !(touch_x >= mask_x + mask_width))
                            if (!(touch_y <= mask_y) && !(touch_y >= mask_y + mask_height))
                            {
                                scale = 1.1f;
                                print("pressed");
                                if (Input.GetTouch(i).phase == TouchPhase.Began)
                                    press();
                            }
                        i++;
                    }
                }
                if (!(Screen.height - Input.mousePosition.y <= y))
                    if (!(Screen.height - Input.mousePosition.y >= y + height))
                        if (!(Input.mousePosition.x <= x))
                            if (!(Input.mousePosition.x >= x + width))
                            {
                                scale = 1.05f;
                                if (Input.GetMouseButton(0))
                                    scale = 1.1f;
                                // A tap also clicks the emulated mouse; the touch loop has pressed for it.
                                if (Input.GetMouseButtonDown(0) && Input.touchCount == 0)
                                    press();
                                return;
                            }
                scale = 1;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        step++;
        if (step > 30)
            if (alpha < 1)
                alpha += 0.02f;
    }

    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 1, alpha);
        GUI.depth = 1000;
        GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(x + width / 2, y + height / 2));
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
    }

    public virtual void press()
    {
        // If the named object exists, it receives "close_gui" through SendMessage, which calls
        // that method on its components.
        if (GameObject.Find("IDNET (Idnet.cs) "))
            GameObject.Find("IDNET (Idnet.cs) ").SendMessage("close_gui");
        // In the menu, a press only loads the arena. The settings cleanup at the end still runs.
        if (Application.loadedLevelName == "zm_menu")
            Application.LoadLevel("zm_arena");
        else
        {
            // now being 0 means the game is paused mid-play. The press sends "en" to Player,
            // restores time, destroys the object tagged "tag_pause_menu", and hides and locks the
            // cursor for play.
            if (button_submit_s.now == 0)
            {
                GameObject.Find("Player").SendMessage("en");
                Time.timeScale = 1;
                Destroy(GameObject.FindGameObjectWithTag("tag_pause_menu"));
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
            else
            {
                // now being 1 means the button shows replay_image. The press reloads the arena and
                // sets timeScale to 1, since timeScale persists across scene loads.
                Application.LoadLevel("zm_arena");
                Time.timeScale = 1;
            }
            // Two spawned clone objects are removed by name if they are present. The "(Clone)"
            // suffix is the name Instantiate gives a copy.
            if (GameObject.Find("y8_logo(Clone)"))
                Destroy(GameObject.Find("y8_logo(Clone)"));
            if (GameObject.Find("new_games(Clone)"))
                Destroy(GameObject.Find("new_games(Clone)"));
        }
        // Any object tagged "tag_settings" is destroyed in both scenes.
        if (GameObject.FindGameObjectWithTag("tag_settings"))
            Destroy(GameObject.FindGameObjectWithTag("tag_settings"));
    }

    public virtual void Main()
    {
    }
}
