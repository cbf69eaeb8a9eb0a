using UnityEngine;

/// <summary>
/// Ready state. It plays the weapon's ready sound at its position transform and locks switching
/// until it ends.
/// </summary>
public class ak47_ready : StateMachineBehaviour {
	private GameObject player;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)	{
		player = GameObject.FindGameObjectWithTag("Player");
		
		player.GetComponent<weapon_controller>().canChange = false;
		
		weapon_controller.Weapon weap = player.GetComponent<weapon_controller>().currentWeapon;
		
		// The sound plays at the weapon's position transform.
		AudioSource.PlayClipAtPoint(weap.readySound, weap.position.position);
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){	
		player.GetComponent<weapon_controller>().canChange = true;
	}
}
