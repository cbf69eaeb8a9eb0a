/*
 * Draws a leaderboard button near the right edge and, when it is tapped or clicked, sends
 * LeaderboardExampleCode to the object named id_plugin. Nothing is drawn, hit-tested or sent until
 * me_now sets now to 1. From then on FixedUpdate places the button and its touch mask from the
 * screen size. Update hit-tests touches and the mouse against them and sets the pulse scale, and
 * OnGUI draws the texture scaled around its centre.
 */
using System;
using UnityEngine;

[Serializable]
public class button_leaderboard_s : MonoBehaviour //My Script
{
    //PUBLIC
    public Texture2D button_image;
    [HideInInspector] public float touch_x;
    [HideInInspector] public float touch_y;
    [HideInInspector] public float width;
    [HideInInspector] public float height;
    [HideInInspector] public float mask_width;
    [HideInInspector] public float mask_height;
    [HideInInspector] public float x;
    [HideInInspector] public float y;
    [HideInInspector] public float mask_x;
    [HideInInspector] public float mask_y;
    //PRIVATE
    private float   scale;
    private float   test_x;
    private float   test_y;
    private float   test_width;
    private float   test_height;
    private int     time;
    private int     i;
    private float   mouse_x;
    private float   mouse_y;
    private int     activate;
    /// <summary>
    /// Activation flag: 0 keeps the button hidden and inert, me_now sets it to 1, and nothing here
    /// sets it back.
    /// </summary>
    private int     now;
    //CODE
    public button_leaderboard_s()
    {
        scale = 1;
    }
    public virtual void Start()
    {
        y = Screen.height*0.7f;
        width = Screen.width*0.1079999f;
        height = Screen.height*0.188f;
        // These Start values are replaced by FixedUpdate once now is 1, and the mask with them.
        x = Screen.width/2 - width - width*0.025f;
        mask_width = width;
        mask_height = height;
        mask_x = x;
        mask_y = y;
        if(mask_width != width)
        {
            mask_x -= (mask_width-width)/2;
        }
        if(mask_height != height)
        {
            mask_y -= (mask_height-height)/2;
        }
    }
    public virtual void Update()
    {
        if(now==1)
        {
            // Input is ignored for the first five frames after activation. time stops at 5, so the
            // test below stays true from then on.
            if(time<5)
            {
                time++;
            }
            if(time==5)
            {
                mouse_x = Input.mousePosition.x;
                mouse_y = Screen.height- Input.mousePosition.y;
                // activate latches to 1 on the first touch that begins anywhere and is not cleared
                // here. With no touches at all the scale is reset to 1.
                if(Input.touchCount>0)
                {
                    if(Input.GetTouch(0).phase==TouchPhase.Began)
                    {
                        activate=1;
                    }
                }
                else
                {
                    scale =1;
                }
                if(activate==1)
                {
                    i=0;
                    // A touch held inside the mask enlarges the button to 1.1. Only a touch in its
                    // Began phase calls press, so holding a finger there does not repeat it.
                    while(i<Input.touchCount)
                    {
                        touch_x = Input.GetTouch(i).position.x;
                        touch_y = Screen.height - Input.GetTouch(i).position.y;
                        // Touch hit-testing uses the mask rectangle, kept on the current x, y,
                        // width and height that the mouse test below uses.
                        if(!(touch_x<=mask_x))
                        {
                            if(!(touch_x>=mask_x + mask_width))
                            {
                                if(!(touch_y<=mask_y))
                                {
                                    if(!(touch_y>=mask_y+mask_height))
                                    {
                                        scale=1.1f;
                                        print("pressed");
                                        if(Input.GetTouch(i).phase==TouchPhase.Began)
                                        {
                                            press();
                                        }
                                    }
                                }
                            }
                        }
                        i++;
                    }
                }
                //Для компьютера
                if(!(Screen.height- Input.mousePosition.y<=y))
                {
                    if(!(Screen.height- Input.mousePosition.y>=y + height))
                    {
                        if(!(Input.mousePosition.x<=x))
                        {
                            if(!(Input.mousePosition.x>=x + width))
                            {
                                // Hovering gives 1.05 and holding the left button gives 1.1. The
                                // return keeps that scale from being reset below.
                                scale =1.05f;
                                if(Input.GetMouseButton(0))
                                {
                                    scale=1.1f;
                                }
                                // A tap also clicks the emulated mouse; the touch loop has pressed for it.
                                if(Input.GetMouseButtonDown(0) && Input.touchCount==0)
                                {
                                    press();
                                }
                                return;
                            }
                        }
                    }
                }
                // Reached whenever the mouse position is outside the rect, so a 1.1 set by the
                // touch loop lasts only if the mouse position is also inside.
                scale =1;
            }
        }
    }
    public virtual void FixedUpdate()
    {
        if(now==1)
        {
            // At 1000x800 this gives a 220 by 120 button at x 770, y 384, which leaves 10 pixels
            // to the right edge.
            y = Screen.height*0.48f;
            width = Screen.width*0.22f;
            height = Screen.height*0.15f;
            x = Screen.width-width-10;
            // The touch mask follows the drawn button, as the mouse test does.
            mask_x = x;
            mask_y = y;
            mask_width = width;
            mask_height = height;
        }
    }
    public virtual void OnGUI()
    {
        GUI.depth = 1000;
        if(now==1)
        {
            GUIUtility.ScaleAroundPivot(new Vector2(scale,scale),new Vector2(x+width/2,y+height/2));
            GUI.DrawTexture(new Rect(x,y,width,height), button_image);
        }
    }
    public virtual void press()//My Function
    {
        if(now==1)
        {
            // SendMessage without options requires a receiver, so the id_plugin object needs a
            // LeaderboardExampleCode method.
            GameObject.Find("id_plugin").SendMessage("LeaderboardExampleCode");
        }
    }
    public virtual void me_now()
    {
        now=1;
    }
}
