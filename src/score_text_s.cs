/*
 * Draws the in-game HUD: the player's hp with an optional name prefix, the "door A" and "door B"
 * labels, and the kill count. Other code changes its state through the public methods set_hp,
 * set_score, add_score, set_username, was_login and stop_score. Every fixed step, it passes score
 * on to the "button_submit" object through set_score. Labels are sized for a 1500x900 reference
 * and scaled to the actual screen.
 */
using UnityEngine;

[System.Serializable]
public class score_text_s : MonoBehaviour
{
    public GUIStyle font;
    public GUIStyle font_shadow;
    private int score;
    public virtual void Start()
    {
        base_size = 845;
        button_submit = GameObject.Find("button_submit");
        // A stored "sound" of 0 mutes all audio for the scene by setting the global listener
        // volume.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.volume = 0;
        }
    }

    public virtual void Update()
    {
        // When login is 0, the name prefix is cleared every frame, so a name from set_username
        // shows only while login is nonzero.
        if (login == 0)
            add_name = string.Empty;
        hp_bar_width = Screen.width * 0.22f;
        hp_bar_height = Screen.height * 0.07f;
        // The hp label is centred horizontally. On a 1000-pixel-wide screen, width is 220 and x is
        // 500 - 110 = 390.
        hp_bar_x = Screen.width / 2 - hp_bar_width / 2;
        hp_bar_y = 0;
        door_hp_width = Screen.width * 0.22f / 2;
    }

    public virtual void FixedUpdate()
    {
        if (stop == 0)
        {
            // score_rel cycles through 0 to 299 until stop_score sets stop to 1.
            score_rel++;
            if (score_rel == 300)
                score_rel = 0;
        }
        // This message is sent every fixed step, including after stop_score, so button_submit
        // keeps receiving the current count.
        button_submit.SendMessage("set_score", score);
    }

    public virtual void OnGUI()
    {
        // The HUD is drawn only while timeScale is exactly 1, so it disappears when time is paused
        // at 0.
        if (Time.timeScale == 1)
        {
            GUI.depth = -100;
            if (stop != 1)
            {
                // Each label group scales by width/1500 and height/900 around its own top pivot.
                // The shadow is drawn 3 pixels down and right, then the main text is drawn on top.
                // GUI.matrix is reset between groups so the scales do not compound.
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 1500f, Screen.height / 900f), new Vector2(hp_bar_x + hp_bar_width / 2, 0));
                GUI.Label(new Rect(hp_bar_x + 3, hp_bar_y + 3, hp_bar_width, hp_bar_height), add_name + hp + "hp", font_shadow);
                GUI.Label(new Rect(hp_bar_x, hp_bar_y, hp_bar_width, hp_bar_height), add_name + hp + "hp", font);
                GUI.matrix = Matrix4x4.identity;
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 1500f, Screen.height / 900f), new Vector2(Screen.width * 0.25f - door_hp_width + door_hp_width / 2, 0));
                GUI.Label(new Rect(Screen.width * 0.25f - (door_hp_width) + 3, hp_bar_y + 3, door_hp_width, hp_bar_height), "door A", font_shadow);
                GUI.Label(new Rect(Screen.width * 0.25f - (door_hp_width), hp_bar_y, door_hp_width, hp_bar_height), "door A", font);
                GUI.matrix = Matrix4x4.identity;
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 1500f, Screen.height / 900f), new Vector2(Screen.width * 0.75f + door_hp_width / 2, 0));
                GUI.Label(new Rect(3 + Screen.width * 0.75f, hp_bar_y + 3, door_hp_width, hp_bar_height), "door B", font_shadow);
                GUI.Label(new Rect(Screen.width * 0.75f, hp_bar_y, door_hp_width, hp_bar_height), "door B", font);
                GUI.matrix = Matrix4x4.identity;
            }
            // The kill count scales around the top-right corner of the screen, and it is drawn
            // even after stop_score.
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 1500f, Screen.height / 900f), new Vector2(Screen.width, 0));
            GUI.Label(new Rect(3, 13, Screen.width - 10, Screen.height), "Kills: " + score, font2_shadow);
            GUI.Label(new Rect(0, 10, Screen.width - 10, Screen.height), "Kills: " + score, font2);
        }
    }

    public virtual void set_username(string value)
    {
        add_name = value + ":";
    }

    public virtual void was_login(int value)
    {
        login = value;
        // one_save changes to 1 on the first login report and is never set back here.
        if (login == 1 && one_save == 0)
            one_save = 1;
    }

    public virtual void set_score(int value)
    {
        score = value;
    }

    public virtual void add_score()
    {
        score++;
    }

    public virtual void stop_score()
    {
        stop = 1;
    }

    public GUIStyle font2;
    public GUIStyle font2_shadow;
    private float hp;
    public virtual void set_hp(float value)
    {
        hp = value;
    }

    private string add_name;
    private int login;
    private float base_size;
    private int one_save;
    private int i;
    private GameObject button_submit;
    private int score_rel;
    private int stop;
    private float hp_bar_x;
    private float hp_bar_y;
    private float hp_bar_width;
    private float hp_bar_height;
    private float door_hp_width;

    public virtual void Main()
    {
    }
}
