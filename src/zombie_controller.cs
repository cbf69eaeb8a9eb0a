/*
 * Runs one zombie. Start makes the ragdoll kinematic and finds the detachable limb objects. Each
 * physics step plays or stops its own AudioSource by distance to the player, picks a nearby Log or
 * the player as the zombie_move target, and drains a shared attack timer. On the killing hit,
 * applyDamage scores, stops movement and audio, moves the body to the PlayerIgnore layer, lets the
 * ragdoll fall, pays the player 25 coins and schedules removal. The rush methods hide a limb group
 * once.
 */
using UnityEngine;

public class zombie_controller : MonoBehaviour {
	
	public int health = 100;
	
	/// <summary>
	/// These child names are looked up with FindChild, which only searches immediate children of
	/// this transform, and only when distructive is true.
	/// </summary>
	public string head_name = "mesh_Head";
	public string leftHand_name = "mesh_L_UpperArm";
	public string leftHand2_name = "mesh_L_Forearm";
	public string leftHand3_name = "mesh_L_Hand";
	public string rightHand_name = "mesh_R_UpperArm";
	public string rightHand2_name = "mesh_R_Forearm";
	public string rightHand3_name = "mesh_R_Hand";
	
	/// <summary>
	/// If any of these limbs is already assigned before Start, it is kept and its lookup is
	/// skipped.
	/// </summary>
	[HideInInspector]
	public GameObject head;
	[HideInInspector]
	public GameObject leftHand;
	private GameObject leftHand2;
	private GameObject leftHand3;
	[HideInInspector]
	public GameObject rightHand;
	private GameObject rightHand2;
	private GameObject rightHand3;	

	/// <summary>
	/// When false, Start skips the limb lookups and the rush methods do nothing.
	/// </summary>
	public bool distructive = true;
	/// <summary>
	/// Seconds from death until DestroyNow removes the object.
	/// </summary>
	public float destroyTimeOut = 10;

	/// <summary>
	/// Set to 1 by the first set_hp call, so later set_hp calls change nothing.
	/// </summary>
	private int one_hp = 0;
	public Rigidbody headBody;
	
	/// <summary>
	/// Child AudioSource found under the name sound; it plays hit, death and arm-loss clips, while
	/// the AudioSource on this object carries the distance-gated loop.
	/// </summary>
	private AudioSource sound;
	public AudioClip hit;
	public AudioClip rush;
	public AudioClip death;

	public GameObject player;
	public AudioClip woodHit;

	/// <summary>
	/// Attack timer shared by log and player attacks. At 0.1 per step a hit lands every 100 fixed
	/// steps, which is 2 seconds at a 0.02 s fixed step.
	/// </summary>
	private float counter = 10;

	void Start () {

		// This overwrites any Inspector value for player with the Player-tagged object.
		player = GameObject.FindGameObjectWithTag("Player");

		// Bones start kinematic so that physics does not move them until enableRagdoll runs on
		// death.
		disableRagdoll (transform);
		
		if(distructive){
			if(head == null)
				head = transform.FindChild(head_name).gameObject;
			
			if(leftHand == null)
				leftHand = transform.FindChild(leftHand_name).gameObject;
			
			if(leftHand2 == null)
				leftHand2 = transform.FindChild(leftHand2_name).gameObject;
			
			if(leftHand3 == null)
				leftHand3 = transform.FindChild(leftHand3_name).gameObject;
			
			if(rightHand == null)
				rightHand = transform.FindChild(rightHand_name).gameObject;
			
			if(rightHand2 == null)
				rightHand2 = transform.FindChild(rightHand2_name).gameObject;
			
			if(rightHand3 == null)
				rightHand3 = transform.FindChild(rightHand3_name).gameObject;
		}

		// The sound child is looked up whether or not distructive is set, so it must exist.
		sound = transform.FindChild("sound").GetComponent<AudioSource>();		
	}
	
	void FixedUpdate () {
		float distance = Vector3.Distance(transform.position, player.transform.position);
		// Within 10 units the own AudioSource is restarted whenever it is not playing; beyond that
		// it is stopped. The enabled test silences a zombie after applyDamage disables the source.
		if(distance<=10){
			if(GetComponent<AudioSource>().enabled && !GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Play();
			}
		}else{
			if(GetComponent<AudioSource>().enabled && GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Stop();
			}
		}

		// A dead zombie skips targeting and attacks but still runs the audio check above.
		if(health>0){
			GameObject[] logs = GameObject.FindGameObjectsWithTag("Log");
			if(logs.Length>0){
				// The first log within attackDistance wins and the loop breaks. Targeting its own
				// transform makes zombie_move hold position and play attack.
				foreach(GameObject log in logs){
					if(Vector3.Distance(transform.position, log.transform.position) <= GetComponent<zombie_move>().attackDistance){
						GetComponent<zombie_move>().target = transform;
						counter -= 0.1f;
						if(counter<=0){
							// A log hit deals 25 damage and plays woodHit at the log's position.
							log.GetComponent<log_control>().applyDamage(25);
							counter = 10;
							AudioSource.PlayClipAtPoint(woodHit, log.transform.position);
						}

						break;
					}
					// This runs for each log that is out of range, so the player remains the
					// target unless a later log is close enough.
					GetComponent<zombie_move>().target = player.transform;
				}
			}else{
				GetComponent<zombie_move>().target = player.transform;
			}

			// The player check runs even after a log attack in the same step; with both in range
			// the timer drains 0.2 per step.
			if(Vector3.Distance(transform.position, player.transform.position) <= GetComponent<zombie_move>().attackDistance){
				counter -= 0.1f;
				if(counter<=0){
					// Each player hit deals 10 damage, then the timer resets to 10.
					player.GetComponent<weapon_controller>().applyDamage(10);
					counter = 10;
				}
			}
		}
	}
	
	/// <summary>
	/// Only takes effect when distructive is true and the head is still active.
	/// </summary>
	public void headRush(){

		if(distructive){
			// The activeSelf check makes the head come off only once.
			if(head.activeSelf){
				// This uses the own AudioSource rather than sound. The rush clip stays assigned,
				// so FixedUpdate's distance check replays rush from then on.
				if(GetComponent<AudioSource>().enabled){
					GetComponent<AudioSource>().clip = rush;
					GetComponent<AudioSource>().Play();		
				}
				head.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Hides the three left-arm segments together; the upper arm's activeSelf serves as the
	/// once-only check.
	/// </summary>
	public void leftHandRush(){
		if(distructive){
			if(leftHand.activeSelf){
				sound.clip = rush;
				sound.Play();
				
				leftHand.SetActive(false);
				leftHand2.SetActive(false);
				leftHand3.SetActive(false);
			}
		
		}
	}
	
	/// <summary>
	/// Mirrors leftHandRush for the three right-arm segments.
	/// </summary>
	public void rightHandRush(){
		if(distructive){
			if(rightHand.activeSelf){
				sound.clip = rush;
				sound.Play();		
				
				rightHand.SetActive(false);
				rightHand2.SetActive(false);
				rightHand3.SetActive(false);
			}	
		}
	}
	
	/// <summary>
	/// Example: health 100 with set_hp(50) gives 150; a second set_hp call leaves health at 150.
	/// </summary>
	public void set_hp(int value){
		if(one_hp==0){
			one_hp = 1;
			health += value;
		}
	}
	
	/// <summary>
	/// Hits on a zombie with no health left are ignored. Example: health 100 and two hits of 40
	/// leave 20; a third hit of 40 gives -20 and runs the death branch.
	/// </summary>
	public void applyDamage(int dmg){
		if(health>0){
			health -= dmg;
			
			sound.clip = hit;
			sound.Play();
			
			if(health<=0){
				// Scoring goes through SendMessage to the GameObject named score_text.
				GameObject.Find("score_text").SendMessage("add_score");
				GetComponent<zombie_move>().enabled = false;
				GetComponent<NavMeshAgent>().enabled = false;
				GetComponent<AudioSource>().enabled = false;
				GetComponent<Animation>().Stop();

				// A hit of 100 or more skips the death clip, so only the hit clip started above
				// plays.
				if(dmg<100){
					sound.clip = death;
					sound.Play();
				}
				
				// Every descendant moves to the PlayerIgnore layer and its rigidbodies become
				// non-kinematic; the root's own layer is left as is.
				changeLayer(transform);
				enableRagdoll(transform);
				
				player.GetComponent<weapon_controller>().coins += 25;

				// The capsule collider is removed at once, while the body stays for destroyTimeOut
				// seconds.
				Invoke("DestroyNow", destroyTimeOut);

				Destroy(GetComponent<CapsuleCollider>());
			}
		}
	}
	
	void DestroyNow(){
		Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Recurses depth-first over every descendant, but not this transform itself, setting each
	/// Rigidbody it finds to kinematic.
	/// </summary>
	void disableRagdoll(Transform chld){
		for(int i=0; i<chld.childCount; i++){
			if(chld.GetChild(i).gameObject.GetComponent<Rigidbody>()!=null)
				chld.GetChild (i).gameObject.GetComponent<Rigidbody>().isKinematic = true;
			disableRagdoll(chld.GetChild(i));
		}
	}
	
	/// <summary>
	/// The same walk as disableRagdoll, clearing isKinematic so gravity and collisions move the
	/// bones.
	/// </summary>
	void enableRagdoll(Transform chld){
		for(int i=0; i<chld.childCount; i++){
			if(chld.GetChild(i).gameObject.GetComponent<Rigidbody>()!=null)
				chld.GetChild (i).gameObject.GetComponent<Rigidbody>().isKinematic = false;
			
			enableRagdoll(chld.GetChild(i));
		}
	}
	
	/// <summary>
	/// Walks every descendant recursively; this transform itself keeps its layer.
	/// </summary>
	void changeLayer(Transform chld){
		for(int i=0; i<chld.childCount; i++){
			chld.GetChild (i).gameObject.layer = LayerMask.NameToLayer("PlayerIgnore");
			
			changeLayer(chld.GetChild(i));
		}
	}
}
