/*
 * Each frame, this pulses the emission colour of the listed non-null materials between black and
 * 30% yellow, completing one cycle every 1.8 seconds.
 */
using UnityEngine;

public class material_animator : MonoBehaviour {

	public Material[] materials;
	
	private float ems;
	
	void Start () {
		
	}
	
	void Update () {
		
		ems=Mathf.PingPong(Time.time/3, .3f);
		
		Color c = Color.yellow;
		Color final_color = c * ems;
		
		foreach(Material m in materials){
			if(m!=null)
				m.SetColor("_EmissionColor", final_color);
		}

	}
}
