/*
 * Pulses the material colour in dark yellow over 240 physics steps. c1 eases toward 0.2 by a
 * fiftieth of the gap for 120 steps, then decays toward zero, and resets at step 240.
 */
using System;
using UnityEngine;

[Serializable]
public class kit_s : MonoBehaviour
{
    //PRIVATE
    private Renderer kit_rend;
    private float c1;
    private int rel;
    public virtual void Start()
    {
        kit_rend = (Renderer) gameObject.GetComponent(typeof(Renderer));
    }
    public virtual void FixedUpdate()
    {
        rel++;
        if(rel<120)
        {
            c1 -= (c1-0.2f)/50;
        }
        else
        {
            c1 -= c1/50;
        }
        if(rel==240)
        {
            rel = 0;
            c1 = 0;
        }
        kit_rend.material.SetColor("_Color",new Color(c1,c1,0,1));
    }
}
