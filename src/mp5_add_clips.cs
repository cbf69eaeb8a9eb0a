/*
 * Animator state behaviour for a reload step: entering it blocks weapon switching, and leaving it
 * moves need rounds from clips into clipSize on the current weapon, then re-enables switching.
 */
using UnityEngine;

public class mp5_add_clips : StateMachineBehaviour {
	
	private GameObject player;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<weapon_controller>().canChange = false;
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;
		
		// Example: clipSize 0, need 30, clips 30 leaves clipSize 30 and clips 0.
		weap.clipSize += weap.need;
		
		weap.clips -= weap.need;
		
		player.GetComponent<weapon_controller>().canChange = true;
	}
}
