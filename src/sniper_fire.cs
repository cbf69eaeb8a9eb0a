/*
 * Animator state behaviour for the fire state: entering it blocks weapon switching, and leaving it
 * unlocks switching, then starts a reload if the current weapon's clip is empty and spare clips
 * remain.
 */
using UnityEngine;

public class sniper_fire : StateMachineBehaviour {

	private GameObject player;

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<weapon_controller>().canChange = false;
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		player.GetComponent<weapon_controller>().canChange = true;

		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;
		// clipSize is 0 inside this branch, so need is the whole maxClipSize.
		if(weap.clipSize==0 && weap.clips>0){
			weap.need = weap.maxClipSize-weap.clipSize;
			// This re-locks the switching released at the top of the method, so the lock holds
			// into the reload.
			player.GetComponent<weapon_controller>().canChange = false;
			player.GetComponent<weapon_controller>().reloadWeapon();
		}
	}
}
