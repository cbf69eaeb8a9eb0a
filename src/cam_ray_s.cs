/*
 * Casts a 2-unit ray forward from this object each physics step. When the ray hits a collider
 * named kit, the script shows a buy prompt and lets the E key send buy_kit to Player. Buying is
 * blocked while button_submit_s.now is non-zero, and it depends on the coins and hp values pushed
 * in through set_coins and set_hp.
 */
using System;
using UnityEngine;

[Serializable]
public class cam_ray_s : MonoBehaviour
{
    //PUBLIC
    public Texture button;
    public GUIStyle font;
    public GUIStyle font_shadow;
    //PRIVATE
    private RaycastHit coll_ray;
    private float      coins;
    private float      hp;
    private button_submit_s button_submit_s;
    public virtual void Start()
    {
        // Update reads now from this component every frame, so an object named button_submit
        // carrying it must exist at Start.
        button_submit_s = GameObject.Find("button_submit").GetComponent("button_submit_s") as button_submit_s;
    }
    public virtual void FixedUpdate()
    {
        coll_ray = my_ray(transform.position,transform.forward,2);
    }
    public virtual void Update()
    {
        if(button_submit_s.now == 0)
        {
            if(coll_ray.collider!=null)
            {
                if(coll_ray.collider.name == "kit")
                {
                    if(Input.GetKeyDown("e"))
                    {
                        // A purchase needs hp below 100 and at least 500 coins. With hp 100 or
                        // with 499 coins, pressing E does nothing.
                        if(!(hp>=100)&&!(coins<500))
                        {
                            GameObject.Find("Player").SendMessage("buy_kit",SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }
    }
    //------------------cam_ray function------------------
    public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
    {
        Debug.DrawRay(start_pos,(start_pos+dir-start_pos).normalized*dist, Color.white);
        Debug.DrawRay(start_pos,(start_pos+dir-start_pos).normalized*0.1f, Color.blue);
        RaycastHit coll_ray = default(RaycastHit);
        // start_pos+dir-start_pos is just dir, normalized here. On a miss the returned hit stays
        // default, with a null collider.
        Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out coll_ray,dist);
        return coll_ray;
    }
    public virtual void OnGUI()
    {
        GUI.depth = 2000; 
        if(coll_ray.collider!=null)
        {
            if(coll_ray.collider.name == "kit")
            {
                GUI.Label(new Rect(3,Screen.height/2+113,Screen.width,button.height),("Press E to buy\n" + "500")+"$",font_shadow);
                GUI.Label(new Rect(0,Screen.height/2+110,Screen.width,button.height),("Press E to buy\n" + "500")+"$",font);
            }
        }
    }
    public virtual void set_coins(float value)
    {
        coins = value;
    }
    public virtual void set_hp(float value)
    {
        hp = value;
    }
}
