/*
 * Shows a texture in the lower middle of the screen, then fades it out and destroys its own game
 * object. Update recomputes its rect from the screen size every frame. FixedUpdate counts physics
 * steps and lowers alpha once 90 have passed. OnGUI draws with that alpha, scaled around the
 * rect's centre.
 */
using System;
using UnityEngine;

[Serializable]
public class author_s : MonoBehaviour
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
    private float   alpha;
    private int     step;
    //CODE
    public author_s()
    {
        scale = 1;
        alpha = 1;
    }
    public virtual void Start()
    {
        // Position and size are screen fractions. At 1000x800 the rect sits at x 370, y 600 and is
        // 300 by 200, so its bottom touches the screen edge.
        x = Screen.width*0.3700004f;
        y = Screen.height*0.7499974f;
        width = Screen.width*0.3f;
        height = Screen.height*0.2500001f;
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
        x = Screen.width*0.3700004f;
        y = Screen.height*0.7499974f;
        width = Screen.width*0.3f;
        height = Screen.height*0.2500001f;
    }
    public virtual void press()//my function "press"
    {
        print("!!!!!!!!!!!!!!!!!!");
    }
    public virtual void FixedUpdate()
    {
        step++;
        // Alpha starts at 1 and loses 0.01 per step after step 90. It reaches zero about 100 steps
        // later, around step 190, and the object is then destroyed.
        if(step>90)
        {
            alpha -=0.01f;
            if(alpha<=0)
            {
                Destroy(gameObject);
            }
        }
    }
    public virtual void OnGUI()
    {
        GUI.color = new Color(1,1,1,alpha);
        GUIUtility.ScaleAroundPivot(new Vector2(scale,scale),new Vector2(x+width/2,y+height/2));
        GUI.DrawTexture(new Rect(x,y,width,height), button_image);
    }
}
