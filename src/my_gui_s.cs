/*
 * Draws the in-game HUD: ammo, coins, crosshair, player health, two door health bars with a flash
 * on damage, and a countdown followed by an arrival warning. Other scripts push values in through
 * the set_ methods. FixedUpdate turns them into door totals, flash levels and timer state, and
 * pushes zombie and player hp outwards. Update lays everything out from the screen size and opens
 * the pause menu. OnGUI draws only while timeScale is 1 and no my_menu2(Clone) was found.
 */
using System;
using UnityEngine;

[Serializable]
public class my_gui_s : MonoBehaviour
{
    //PUBLIC
    public GUIStyle ammo_font;
    public GUIStyle ammo_font_shadow;
    public Texture2D button_image;
    public Texture2D aim;
    public Texture2D coin_image;
    public Texture2D hp_bar_back;
    public Texture2D hp_bar_scale;
    public Texture2D blick;
    public GameObject pause_menu;
    public GameObject logo;
    public GameObject new_game;
    //PRIVATE
    private float  total_ammo;
    private float  curr_ammo;
    private float  aim_x;
    private float  aim_y;
    private float  aim_width;
    private float  aim_height;
    private float  button_x;
    private float  button_y;
    private float  button_width;
    private float  button_height;
    private float  hp_button_x;
    private float  hp_button_y;
    private float  hp_button_width;
    private float  hp_button_height;
    private float  curr_hp;
    private int    draw_aim;
    private float  coin_x;
    private float  coin_y;
    private float  coin_width;
    private float  coin_height;
    private float  coins;
    private float  coin_text_x;
    private float  coin_text_y;
    private float  coin_text_width;
    private float  coin_text_height;
    private int    score;
    private GameObject   player;
    private int          menu_rel;
    private GameObject   menu;
    private GameObject[] all_zombie;
    private int          step;
    private int          i;
    private float  hp_bar_x;
    private float  hp_bar_y;
    private float  hp_bar_width;
    private float  hp_bar_height;
    private float  door_hp_width;
    private float  door_hp_height;
    /// <summary>
    /// Each door's health is the sum of its three log values, and its bar is full at a total of
    /// 300.
    /// </summary>
    private float  door1_hp;
    private float  door2_hp;
    private float  door1_log1;
    private float  door1_log2;
    private float  door1_log3;
    private float  door2_log1;
    private float  door2_log2;
    private float  door2_log3;
    /// <summary>
    /// Flash opacities of the door1 and door2 bars. Each is set to 1 when that door's total drops
    /// and then loses a tenth per step.
    /// </summary>
    private float      alpha;
    private float      alpha2;
    private float      pre_door1_hp;
    private float      pre_door2_hp;
    /// <summary>
    /// Countdown before the zombies arrive: it starts at 10 and falls by one every 100 physics
    /// steps.
    /// </summary>
    private int        timer;
    private int        timer_rel;
    /// <summary>
    /// 0 during the countdown, then counts up each step. The arrival message shows while it is
    /// below 200, and the crosshair only above 200.
    /// </summary>
    private int        warning;
    private GameObject score_text;
    private int     one_start;
    public my_gui_s()
    {
        timer = 10;
    }
    public virtual void Start()
    {
        player = GameObject.Find("Player");
        score_text = GameObject.Find("score_text");
    }
    public virtual void Update()
    {
        // Integer division keeps sizes in whole pixels. At 1200x800 the ammo box is 200 by 100 at
        // x 10, y 690.
        button_width = Screen.width/6;
        button_height = Screen.height/8;
        button_x = Screen.width - button_width - 10;
        button_y = Screen.height - button_height - 10;
        hp_button_width = Screen.width/6;
        hp_button_height = Screen.height/8;
        hp_button_x = 10;
        hp_button_y = Screen.height - button_height - 10;
        aim_width = Screen.width*0.07f;
        aim_height = aim_width;
        aim_x = Screen.width/2 - aim_width/2;
        aim_y = Screen.height/2 - aim_height/2;
        coin_width = Screen.width/30;
        coin_height = coin_width;
        coin_x = 10;
        coin_y = Screen.height - 10 - hp_button_height*2.5f;
        coin_text_width = Screen.width/6;
        coin_text_height = Screen.height/8;
        coin_text_x = 10;
        coin_text_y = Screen.height - button_height*2 - 10;
        hp_bar_width = Screen.width*0.22f;
        hp_bar_height = Screen.height*0.07f;
        hp_bar_x = Screen.width/2 - hp_bar_width/2;
        hp_bar_y = 0;
        door_hp_width = hp_bar_width/2;
        ammo_font.fontSize = Screen.width/60;
        if(Input.GetKeyDown("escape")||Input.GetKeyDown("p"))
        {
            // The tag check prevents a second pause menu while one exists. Pausing freezes time,
            // sends en2 to Player, frees the cursor and spawns the logo and new game objects.
            if(GameObject.FindGameObjectsWithTag("tag_pause_menu").Length == 0)
            {
                Time.timeScale = 0;
                Instantiate(pause_menu,transform.position,transform.rotation);
                player.SendMessage("en2");
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                Instantiate(logo,transform.position,transform.rotation);
                Instantiate(new_game,transform.position,transform.rotation);
            }
        }
    }
    public virtual void FixedUpdate()
    {
        // When timer hits 0, warning becomes 1 and this block stops running. The block below then
        // raises warning every step, starting that same step.
        if(warning==0)
        {
            timer_rel++;
            if(timer_rel==100)
            {
                timer_rel = 0;
                timer--;
                if(timer == 0)
                {
                    warning++;
                }
            }
        }
        if(warning > 0)
        {
            warning++;
        }
        // The previous totals are saved before the sums are rebuilt below, so a drop between steps
        // can be detected.
        pre_door1_hp = door1_hp;
        pre_door2_hp = door2_hp;
        menu_rel++;
        if(menu_rel == 20)
        {
            menu_rel = 0;
            // The menu lookup runs only every 20 steps, and OnGUI hides the HUD while menu is
            // non-null.
            menu = GameObject.Find("my_menu2(Clone)");
        }
        step++;
        all_zombie = GameObject.FindGameObjectsWithTag("zombie");
        i=0;
        while(i<all_zombie.Length)
        {
            // step/500 is integer division, so zombies get 0 before step 500, 1 from step 500, 2
            // from step 1000, and so on. Zombies without set_hp are skipped.
            all_zombie[i].SendMessage("set_hp",Mathf.Ceil((step/500)),SendMessageOptions.DontRequireReceiver);
            i++;
        }
        door1_hp = 0;
        door1_hp += door1_log1;
        door1_hp += door1_log2;
        door1_hp += door1_log3;
        door2_hp = 0;
        door2_hp += door2_log1;
        door2_hp += door2_log2;
        door2_hp += door2_log3;
        // A lower total than last step means the door lost health, so its flash returns to full
        // opacity. Equal or higher totals leave it fading.
        if(!(door1_hp >=pre_door1_hp))
        {
            alpha=1;
        }
        if(!(door2_hp>=pre_door2_hp))
        {
            alpha2=1;
        }
        // Each step keeps nine tenths of the opacity, so 1 falls to about 0.35 after ten steps and
        // never quite reaches zero.
        alpha -=alpha/10;
        alpha2 -=alpha2/10;
        // Player hp received through set_hp is forwarded to score_text every step, so that object
        // must exist and handle set_hp.
        score_text.SendMessage("set_hp",curr_hp);
    }
    public virtual void OnGUI()
    {
        if(Time.timeScale==1&&menu==null)
        {
            // A negative width with x moved right by that width draws the texture mirrored
            // horizontally.
            GUI.DrawTexture(new Rect(hp_button_x+hp_button_width,hp_button_y,-hp_button_width,hp_button_height), button_image);
            // Scaling by width/1500 and height/900 keeps text proportional to a 1500x900 layout.
            // GUI.matrix is reset after each scaled group so that scales do not stack.
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/1500f,Screen.height/900f),new Vector2(hp_button_x+hp_button_width/2,hp_button_y+hp_button_height/2));
            GUI.Label(new Rect(hp_button_x+3,hp_button_y+3,hp_button_width,hp_button_height),(total_ammo.ToString() + "/" + curr_ammo.ToString()),ammo_font_shadow);
            GUI.Label(new Rect(hp_button_x,hp_button_y,hp_button_width,hp_button_height),(total_ammo.ToString() + "/" + curr_ammo.ToString()),ammo_font);
            GUI.matrix = Matrix4x4.identity;
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/1500f,Screen.height/900f),new Vector2(hp_button_x+hp_button_width/2,hp_button_y+hp_button_height/2));
            GUI.matrix = Matrix4x4.identity;
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/1500f,Screen.height/900f),new Vector2(coin_text_x+coin_text_width/2,coin_text_y+coin_text_height/2));
            // Each label is drawn twice, first in the shadow style offset by 3 pixels, so the main
            // text lands on top.
            GUI.Label(new Rect(13,coin_text_y+3,coin_text_width,coin_text_height),(coins.ToString())+"$",ammo_font_shadow);
            GUI.Label(new Rect(10,coin_text_y,coin_text_width,coin_text_height),(coins.ToString())+"$",ammo_font);
            GUI.matrix = Matrix4x4.identity;
            if(warning>200&&draw_aim==1)
            {
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/769f,Screen.height/433f),new Vector2(aim_x+aim_width/2,aim_y+aim_height/2));
                GUI.DrawTexture(new Rect(aim_x,aim_y,aim_width,aim_height),aim);
            }
            GUI.matrix = Matrix4x4.identity;
            ////BAR
            GUI.DrawTexture(new Rect(hp_bar_x,hp_bar_y,hp_bar_width,hp_bar_height),hp_bar_back);
            if(!(curr_hp<=0))
            {
                // The fill is scaled horizontally by curr_hp/100 around its left edge, so 50 hp
                // draws half the inner bar. At 0 or below it is skipped.
                GUIUtility.ScaleAroundPivot(new Vector2(curr_hp/100,1),new Vector2(hp_bar_x+hp_bar_width*0.03f,hp_bar_y));
                GUI.DrawTexture(new Rect(hp_bar_x+hp_bar_width*0.03f,hp_bar_y+hp_bar_height*0.2f,hp_bar_width-hp_bar_width*0.06f,hp_bar_height-hp_bar_height*0.4f),hp_bar_scale);
            }
            GUI.matrix = Matrix4x4.identity;
            //DOORS_HP
            GUI.DrawTexture(new Rect(Screen.width*0.25f-door_hp_width,0,door_hp_width,hp_bar_height),hp_bar_back);
            GUI.DrawTexture(new Rect(Screen.width*0.75f,0,door_hp_width,hp_bar_height),hp_bar_back);
            GUI.color=new Color(1,1,1,alpha);
            GUI.DrawTexture(new Rect(Screen.width*0.25f-door_hp_width,0,door_hp_width,hp_bar_height),blick);
            GUI.color=new Color(1,1,1,alpha2);
            GUI.DrawTexture(new Rect(Screen.width*0.75f,0,door_hp_width,hp_bar_height),blick);
            GUI.color=new Color(1,1,1,1);
            if(!(door1_hp<=0))
            {
                GUI.matrix = Matrix4x4.identity;
                // Door fills scale by total/300 around their left edge, so a door total of 150
                // draws half its bar.
                GUIUtility.ScaleAroundPivot(new Vector2(door1_hp/300,1),new Vector2(Screen.width*0.25f-door_hp_width+door_hp_width*0.04f,0));
                GUI.DrawTexture(new Rect(Screen.width*0.25f-door_hp_width+door_hp_width*0.04f,hp_bar_height*0.2f,door_hp_width-door_hp_width*0.08f,hp_bar_height*0.6f),hp_bar_scale);
            }
            if(!(door2_hp<=0))
            {
                GUI.matrix = Matrix4x4.identity;
                GUIUtility.ScaleAroundPivot(new Vector2(door2_hp/300,1),new Vector2(Screen.width*0.75f+door_hp_width*0.04f,0));
                GUI.DrawTexture(new Rect(Screen.width*0.75f+door_hp_width*0.04f,hp_bar_height*0.2f,door_hp_width-door_hp_width*0.08f,hp_bar_height*0.6f),hp_bar_scale);
            }
            if(warning==0)
            {
                GUI.matrix = Matrix4x4.identity;
                // The countdown is scaled for a 750x450 layout, which is twice the scale the other
                // labels get from 1500x900.
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/750f,Screen.height/450f),new Vector2(Screen.width/2,Screen.height/2));
                GUI.Label(new Rect(3,3,Screen.width,Screen.height),timer.ToString(),ammo_font_shadow);
                GUI.Label(new Rect(0,0,Screen.width,Screen.height),timer.ToString(),ammo_font);
            }
            else if(warning<200)
            {
                GUI.matrix = Matrix4x4.identity;
                GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/1500f,Screen.height/900f),new Vector2(Screen.width/2,Screen.height/2));
                GUI.Label(new Rect(3,3,Screen.width,Screen.height),"Zombies have arrived for you!",ammo_font_shadow);
                GUI.Label(new Rect(0,0,Screen.width,Screen.height),"Zombies have arrived for you!",ammo_font);
            }
        }
        //END_BAR
    }
    /// <summary>
    /// Each setter only stores its value. The value shows on the next OnGUI pass or is used on the
    /// next physics step.
    /// </summary>
    public virtual void set_total_ammo(float value)
    {
        total_ammo = value;
    }
    public virtual void set_curr_ammo(float value)
    {
        curr_ammo = value;
    }
    public virtual void set_hp(float value)
    {
        curr_hp = value;
    }
    public virtual void set_aim(int value)
    {
        draw_aim = value;
    }
    public virtual void set_coins(float value)
    {
        coins = value;
    }
    public virtual void set_door1_log1(float value)
    {
        door1_log1 = value;
    }
    public virtual void set_door1_log2(float value)
    {
        door1_log2 = value;
    }
    public virtual void set_door1_log3(float value)
    {
        door1_log3 = value;
    }
    public virtual void set_door2_log1(float value)
    {
        door2_log1 = value;
    }
    public virtual void set_door2_log2(float value)
    {
        door2_log2 = value;
    }
    public virtual void set_door2_log3(float value)
    {
        door2_log3 = value;
    }
}
