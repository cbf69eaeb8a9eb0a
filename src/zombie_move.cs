/*
 * Steers a NavMeshAgent toward target while it is within findDistance, and otherwise holds the
 * agent where it stands. It cross-fades attack, walk or idle animation by distance. If target is
 * lost, it falls back to the player stored on zombie_controller.
 */
using UnityEngine;

public class zombie_move : MonoBehaviour {
	
	public Transform target;
	public float attackDistance = 3;
	public float findDistance = 60;
	
	private NavMeshAgent agent;
	private float dist;
	
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		
		if(target==null){
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
	
	void Update () {
		// target is null after the target object is destroyed, which happens when a targeted Log
		// or the player is removed.
		if(target!=null && target.transform!=null){
			dist = Vector3.Distance(transform.position, target.position);
			
			if(dist <= findDistance){
				agent.destination = target.position;
			}else{
				agent.destination = transform.position;
			}
			
			// Example with the defaults: at 2 units attack plays, at 40 walk plays, and at 80 the
			// agent stops and idle plays only if that clip exists.
			if(dist <= attackDistance){
				GetComponent<Animation>().CrossFade("attack");
			}else if(dist <= findDistance){
				GetComponent<Animation>().CrossFade("walk");
			}else if(GetComponent<Animation>().GetClip("idle")!=null){
				GetComponent<Animation>().CrossFade("idle");
			}
		}else{
			// Needs a zombie_controller on the same object whose player is set; that happens in
			// its Start.
			target = GetComponent<zombie_controller>().player.transform;
		}
			
	}
}
