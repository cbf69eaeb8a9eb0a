/*
 * Animator state behaviour that loads one round per pass through the state. Entering it blocks
 * switching and plays reloadSound, and it clears the reload bool once the clip is one short of
 * full; leaving it moves one round from clips into clipSize while need is positive.
 */
using UnityEngine;

public class sg_add_clips : StateMachineBehaviour {
	
	private GameObject player;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		player = GameObject.FindGameObjectWithTag("Player");

		player.GetComponent<weapon_controller>().canChange = false;

		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;
		AudioSource.PlayClipAtPoint(weap.reloadSound, weap.position.position);

		// Example: with maxClipSize 8 and clipSize 7, this pass fills the last slot, so the
		// animator is told now not to come back for another round.
		if(weap.clipSize == weap.maxClipSize-1){
			animator.SetBool("reload", false);
		}
	}
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;

		// need counts down by one per pass, so a need of 8 takes eight passes.
		if(weap.need>0){
			weap.need--;
			weap.clipSize ++;
			weap.clips --;
		}
	}
}
