/*
 * Animator state behaviour for a reload step: entering it blocks weapon switching and plays the
 * current weapon's readySound at its position transform. Leaving it adds need to clipSize, takes
 * the same need from clips, and re-enables switching.
 */
using UnityEngine;

public class m1911_add_clips : StateMachineBehaviour {
	
	private GameObject player;
	

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<weapon_controller>().canChange = false;

		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;
		AudioSource.PlayClipAtPoint(weap.readySound, weap.position.position);
	}
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;

		// Example: clipSize 0, need 7, clips 21 leaves clipSize 7 and clips 14.
		weap.clipSize += weap.need;
		
		weap.clips -= weap.need;
		
		player.GetComponent<weapon_controller>().canChange = true;
	}
}
