/*
 * Runs the player side of a first-person shooter in Unity: switching, firing and reloading
 * weapons, buying weapons, ammo and log-case repairs, taking damage and dying. Each
 * Inspector-configured Weapon holds its settings and its live ammo counters, and currentWeapon and
 * currentModel mark the equipped one. Update turns input into switches, shots and reload starts,
 * and casts a short ray for things to buy. FixedUpdate advances the fire cooldown and damage fade
 * and pushes HUD values out by SendMessage. OnGUI draws the prompt, scope and blood overlay from
 * flags that Update and applyDamage set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class weapon_controller : MonoBehaviour {
	
	//player settings
	public int hp = 100;
	public int maxHp = 100;
	public GUIStyle font;
	public GUIStyle font_shadow;
	private GameObject FirstPersonCharacter_obj;
	
	public GameObject pause_menu; //паузка
	/// <summary>
	/// 1 shows the crosshair and 0 hides it; OnGUI sets the value and FixedUpdate forwards it to
	/// my_gui.
	/// </summary>
	private int draw_aim; //рисовать прицел
	/// <summary>
	/// FixedUpdate sends it hp, ammo, coins and draw_aim without DontRequireReceiver, so each of
	/// those messages needs a receiver there.
	/// </summary>
	private GameObject my_gui;
	
	//other
	public GUISkin skin;
	public Texture clipsRound;
	public Texture button;
	public Texture crosshair;
	public GameObject bulletMark;
	public GameObject bloodEffect;
	public GameObject dirtEffect;
	public LayerMask rayMask;
	public AudioClip ammoPickup;
	/// <summary>
	/// True only while the look ray in Update hits something buyable or repairable; it gates the
	/// price prompt.
	/// </summary>
	private bool draw = false;
	public int coins;
	public Texture coinsTex;
	public AudioClip hitSound;
	public AudioClip deathSound;
	public Texture sniperScope;
	/// <summary>
	/// Set while the sniper zoom is held; it hides the crosshair and draws the scope.
	/// </summary>
	private bool drawSniper = false;
	public AudioClip buyClip;
	public GameObject endMenu;
	public GameObject menuControl;
	private bool drawCost = false;
	/// <summary>
	/// Price shown in the prompt: the weapon cost if the weapon is unowned, the ammo cost if it is
	/// owned, or a log case's repair cost.
	/// </summary>
	private int _cost;
	public Image useImage;
	public Texture blood;
	/// <summary>
	/// Recent damage: each hit raises it, each fixed step lowers it by 0.1, and OnGUI uses _dmg/100
	/// as the blood overlay's alpha.
	/// </summary>
	private float _dmg;
	public AudioClip woodRepair;
	
	//for weapons
	[System.Serializable]
	public class Weapon {
		public string name;
		/// <summary>
		/// Owned flag: switchWeapon ignores weapons where it is false, buying sets it, and death
		/// clears it.
		/// </summary>
		public bool enabled;
		public GameObject model;
		public GameObject muzzle;
		public Transform position;
		public Transform muzzlePosition;
		public Transform parent;
		/// <summary>
		/// Root tag of the world object that sells this weapon and its ammo.
		/// </summary>
		public string tagName;
		public string ammoTagName;
		public bool current;
		public weaponType type;
		public AudioClip fireSound;
		public AudioClip reloadSound;
		public AudioClip readySound;
		
		public float fireRate;
		public int clipSize;
		public int maxClipSize;
		/// <summary>
		/// Reserve rounds: a reload needs this above zero, and an ammo purchase adds maxClipSize,
		/// capped at maxClips.
		/// </summary>
		public int clips;
		public int maxClips;
		
		/// <summary>
		/// Spread in screen pixels around the screen center, applied on each axis.
		/// </summary>
		public float fireRadius;
		public float backKick;
		public float damage;
		
		/// <summary>
		/// Rays cast per shot; each ray deals its full damage separately.
		/// </summary>
		public int bulletsPerShot = 1;
		
		/// <summary>
		/// Cooldown counter: a shot zeroes it and each fixed step raises it by 0.1 until it passes
		/// fireRate. Firing needs it to be at least fireRate, so a fireRate of 0.5 means about five
		/// steps between shots.
		/// </summary>
		[HideInInspector]
		public float _fireRate;
		/// <summary>
		/// Rounds a started reload wants: maxClipSize minus clipSize, lowered to clips if the
		/// reserve is smaller.
		/// </summary>
		[HideInInspector]
		public int need;
		
		public int cost;
		public int ammoCost;
	}
	
	/// <summary>
	/// knife has no branch in Update's switch, so clicking with it does nothing here.
	/// </summary>
	public enum weaponType {
		pistol,
		rifle,
		shotgun,
		knife,
		sniper
	}
	
	public Weapon[] weapons;
	
	[HideInInspector]
	public Weapon currentWeapon;
	
	[HideInInspector]
	public GameObject currentModel;
	
	/// <summary>
	/// Cleared when a reload starts; while it is false, switchWeapon refuses and no weapon fires.
	/// </summary>
	[HideInInspector]
	public bool canChange = true;
	
	// Use this for initialization
	void Start () {
		//weapons
		foreach (Weapon wpn in weapons) {
			// Equips the first weapon flagged current, which must also be enabled or switchWeapon
			// skips it.
			if (wpn.current) {
				switchWeapon(wpn);
				break;
			}
		}
		my_gui = GameObject.Find("my_gui");
		FirstPersonCharacter_obj = GameObject.Find("FirstPersonCharacter");
	}
	
	/// <summary>
	/// Runs at the fixed physics rate, so the cooldown and the damage fade advance per fixed step
	/// rather than per frame.
	/// </summary>
	void FixedUpdate() {
		if (currentWeapon != null && currentWeapon._fireRate <= currentWeapon.fireRate)
			currentWeapon._fireRate+=0.1f;
		if (_dmg > 0) 
			_dmg-=0.1f;
		my_gui.SendMessage("set_total_ammo",currentWeapon.clipSize);
		my_gui.SendMessage("set_curr_ammo",currentWeapon.clips);
		my_gui.SendMessage("set_hp",hp);
		my_gui.SendMessage("set_aim",draw_aim);
		my_gui.SendMessage("set_coins",coins);
		FirstPersonCharacter_obj.SendMessage("set_coins",coins,SendMessageOptions.DontRequireReceiver);
		FirstPersonCharacter_obj.SendMessage("set_hp",hp,SendMessageOptions.DontRequireReceiver);
	}

	public void buy_kit() {
		coins-=500;
		hp = 100;
	}
	
	/// <summary>
	/// Acts only while reserve rounds remain; it caps need and starts the animation and sound but
	/// moves no rounds itself.
	/// </summary>
	public void reloadWeapon() {
		if (currentWeapon.clips > 0) {
			
			if (currentWeapon.clips < currentWeapon.need) {
				currentWeapon.need = currentWeapon.clips;
			}
			
			currentModel.GetComponent<Animator>().Play("Reload");
			
			// The shotgun sets the Animator's reload bool instead, and a click in Update later
			// clears it.
			if (currentWeapon.type != weaponType.shotgun) {
				AudioSource.PlayClipAtPoint(currentWeapon.reloadSound, currentWeapon.position.position);
			} else {
				currentModel.GetComponent<Animator>().SetBool("reload",true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Keys 1 to 6 index entries 0 to 5 directly; switchWeapon drops entries that are unowned
		// or already equipped.
		if (Input.GetKeyDown(KeyCode.Alpha1)) {
			switchWeapon(weapons[0]);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2)) {
			switchWeapon(weapons[1]);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3)) {
			switchWeapon(weapons[2]);
		}
		if (Input.GetKeyDown(KeyCode.Alpha4)) {
			switchWeapon(weapons[3]);
		}
		if (Input.GetKeyDown(KeyCode.Alpha5)) {
			switchWeapon(weapons[4]);
		}
		if (Input.GetKeyDown(KeyCode.Alpha6)) {
			switchWeapon(weapons[5]);
		}
		// Nothing fires or reloads while timeScale is 0.
		if (currentWeapon != null && Time.timeScale > 0) {
			// canChange is cleared only when there is reserve to load; the reload state's exit
			// sets it again.
			if (Input.GetKeyDown(KeyCode.R) && canChange && currentWeapon.clipSize < currentWeapon.maxClipSize && currentWeapon.clips > 0) {
				canChange = false;
				// Example: maxClipSize 30 and clipSize 12 give need 18; with only 10 reserve
				// rounds, reloadWeapon lowers it to 10.
				currentWeapon.need = currentWeapon.maxClipSize-currentWeapon.clipSize;
				reloadWeapon();
			}
			switch (currentWeapon.type) {
			case weaponType.pistol:
				if (Input.GetMouseButtonDown (0)) {
					// Fires once per click within the cooldown; an empty magazine only blocks the
					// shot and starts no reload.
					if (canChange && currentWeapon._fireRate >= currentWeapon.fireRate) {
						if (currentWeapon.clipSize > 0) {
							
							currentModel.GetComponent<Animator>().Play("Fire");
							
							Fire();
							GameObject temp = (GameObject)Instantiate(currentWeapon.muzzle, currentWeapon.muzzlePosition.position, currentWeapon.muzzlePosition.rotation);
							temp.transform.SetParent(currentWeapon.muzzlePosition);
							currentWeapon.clipSize--;
							currentWeapon._fireRate = 0;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().clip = currentWeapon.fireSound;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().Play();
						}
					}
				}
				break;
			case weaponType.sniper:
				if (Input.GetMouseButtonDown (0)) {
					if (canChange && currentWeapon._fireRate >= currentWeapon.fireRate) {
						if (currentWeapon.clipSize > 0) {
							
							currentModel.GetComponent<Animator>().Play("Fire");
							
							Fire();
							GameObject temp = (GameObject)Instantiate(currentWeapon.muzzle, currentWeapon.muzzlePosition.position, currentWeapon.muzzlePosition.rotation);
							temp.transform.SetParent(currentWeapon.muzzlePosition);
							currentWeapon.clipSize-=1;
							currentWeapon._fireRate = 0;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().clip = currentWeapon.fireSound;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().Play();
						}
					}
				}
				// Zoom holds only while the right button is down and no reload runs. Lerp moves
				// the field of view halfway each frame, e.g. 60, 37.5, 26.25 toward 15, so the
				// zoom speed follows the frame rate.
				if (canChange) {
					if (Input.GetMouseButton(1)) {
						drawSniper = true;
						Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,15.0f,0.5f);
						if (GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled) {
							GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled = false;
						}
						if (!Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled)
							Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled = true;
					} else {
						if(!GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled) {
							GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled = true;
						}
						if (Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled)
							Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled = false;
						Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,60.0f,0.5f);
						drawSniper = false;
					}
				} else {
					if(!GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled) {
						GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled = true;
					}
					if (Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled)
							Camera.main.GetComponent<Camera>().GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled = false;
					Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,60.0f,0.5f);
					drawSniper = false;
				}
				break;
			case weaponType.shotgun:
				if (Input.GetMouseButtonDown (0)) {
					if (canChange) {
						if (currentWeapon._fireRate >= currentWeapon.fireRate) {
							if (currentWeapon.clipSize > 0) {
								
								currentModel.GetComponent<Animator>().Play("Fire");
								Fire();
								GameObject temp = (GameObject)Instantiate(currentWeapon.muzzle, currentWeapon.muzzlePosition.position, currentWeapon.muzzlePosition.rotation);
								temp.transform.SetParent(currentWeapon.muzzlePosition);
								currentWeapon.clipSize--;
								currentWeapon._fireRate = 0;
								currentWeapon.position.gameObject.GetComponent<AudioSource>().clip = currentWeapon.fireSound;
								currentWeapon.position.gameObject.GetComponent<AudioSource>().Play();
							}
						}
					} else {
						// A click during a reload clears the shotgun's reload bool.
						currentModel.GetComponent<Animator>().SetBool("reload",false);
					}
				}
				break;
			case weaponType.rifle:
				// GetMouseButton repeats while the button is held, so the rifle fires
				// automatically at the cooldown rate.
				if (Input.GetMouseButton (0)) {
					if (canChange && currentWeapon._fireRate >= currentWeapon.fireRate) {
						if (currentWeapon.clipSize > 0) {
							
							currentModel.GetComponent<Animator>().Play("Fire");
							Fire();
							GameObject temp = (GameObject)Instantiate(currentWeapon.muzzle, currentWeapon.muzzlePosition.position, currentWeapon.muzzlePosition.rotation);
							temp.transform.SetParent(currentWeapon.muzzlePosition);
							currentWeapon.clipSize--;
							currentWeapon._fireRate = 0;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().clip = currentWeapon.fireSound;
							currentWeapon.position.gameObject.GetComponent<AudioSource>().Play();
						}
					}
				}
				break;
			}
		}
		
		RaycastHit hit;
		// Interaction ray: anything within 2 units ahead of the camera can show a price and react
		// to E.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 2.0f)) {
			bool can = false;
			foreach (Weapon wpn in weapons) {
				if (hit.collider.transform.root.gameObject.tag == wpn.tagName) {
					can = true;
					drawCost = true;
					if (!wpn.enabled) {
						_cost = wpn.cost;
					} else {
						_cost = wpn.ammoCost;
					}
					if(Input.GetKeyDown(KeyCode.E)) {
						if (!wpn.enabled) {
							if (coins >= wpn.cost) {
								// Set before switchWeapon is called, because switchWeapon refuses
								// weapons that are not yet enabled.
								wpn.enabled = true;
								switchWeapon(wpn);
								coins -= wpn.cost;
								AudioSource.PlayClipAtPoint(buyClip,this.transform.position);
							}
						} else {
							switchWeapon(wpn);
							// A full magazine is added and the whole ammoCost is charged even when
							// the cap trims it: clips 100 plus 30 gives 130, cut to a maxClips of
							// 120.
							if ((coins >= wpn.ammoCost) && (wpn.clips < wpn.maxClips)) {
								wpn.clips += wpn.maxClipSize;
								coins -= wpn.ammoCost;
								if (wpn.clips > wpn.maxClips) {
									wpn.clips = wpn.maxClips;
								}
								AudioSource.PlayClipAtPoint(buyClip,this.transform.position);
							}
						}
					}
				}
			}
			if (hit.collider.transform.root.gameObject.tag == "LogCase") {
				log_case_control lc = hit.collider.transform.root.gameObject.GetComponent<log_case_control>();
				// Any empty logs slot makes the case repairable and shows repairCost.
				for(int i=0;i<lc.logs.Length;i++) {
					if (!lc.logs[i]) {
						can = true;
						drawCost = true;
						_cost = lc.repairCost;
						break;
					}
				}
				// One repairCost refills every empty slot with a new log at its logPos, named by
				// its index and parented to the case.
				if((Input.GetKeyDown(KeyCode.E)) && (can) && (coins >= lc.repairCost)) {
						for(int i=0;i<lc.logs.Length;i++) {
							if (!lc.logs[i]) {
								
								GameObject gm = (GameObject)Instantiate(lc.logInst, lc.logPos[i].position,lc.logPos[i].rotation);
								gm.name = "log"+i;
								lc.logs[i] = gm.GetComponent<log_control>();
								gm.transform.localScale = lc.logPos[i].localScale;
								gm.transform.SetParent(lc.gameObject.transform);
							}
						}
						coins-=lc.repairCost;
				        AudioSource.PlayClipAtPoint(woodRepair,lc.gameObject.transform.position);
				}
			}
			draw = can;
		} else {
			draw = false;
		}
	}
	
	/// <summary>
	/// Each hit lowers hp and feeds the blood overlay; the hit sound plays while hp stays above
	/// zero, otherwise the death sequence runs.
	/// </summary>
	public void applyDamage(int dmg) {
		hp-=dmg;
		_dmg += dmg;
		if (hp > 0) {
			AudioSource.PlayClipAtPoint(hitSound,this.transform.position);
		} else {
			// This block adds the camera's Rigidbody, so once it exists, later hits skip the
			// block.
			if (Camera.main.gameObject.GetComponent<Rigidbody>() == null) {
				hp = 0;
				currentWeapon.enabled = false;
				Destroy(currentModel);
				Camera.main.gameObject.AddComponent<Rigidbody>();
				Camera.main.gameObject.GetComponent<Rigidbody>().drag = 2;
				Camera.main.gameObject.GetComponent<Rigidbody>().angularDrag = 2;
				Camera.main.gameObject.AddComponent<BoxCollider>();
				endMenu.SetActive(true);
				
				//attach player control
				Cursor.visible = true;
				Cursor.lockState = CursorLockMode.None;
				
				GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
				menuControl.GetComponent<menu_control>().enabled = false;
				// Disabling this component stops its Update, FixedUpdate and OnGUI after death.
				GetComponent<weapon_controller>().enabled = false;
				
				AudioSource.PlayClipAtPoint(deathSound,this.transform.position);
				GameObject.Find("button_submit").SendMessage("me_now");
				GameObject.Find("button_leaderboard").SendMessage("me_now");
				
				Instantiate(pause_menu, this.transform.position, this.transform.rotation);
			}
		}
	}
	
	/// <summary>
	/// Ignored while canChange is false, or when wpn is null, already equipped or not enabled;
	/// otherwise it replaces the model and makes wpn the only current weapon.
	/// </summary>
	void switchWeapon(Weapon wpn) {
		if (canChange) {
			if (wpn != null && wpn != currentWeapon && wpn.enabled) {
				
				if (currentModel != null) {
					Destroy (currentModel.gameObject);
				}
				
				GameObject wpnModel = (GameObject)Instantiate(wpn.model, wpn.position.position, wpn.position.rotation);
				wpnModel.transform.SetParent(wpn.parent);
				foreach (Weapon wp in weapons) {
					if (wp.current) {
						wp.current = false;
					}
				}
				currentModel = wpnModel;
				currentWeapon = wpn;
				wpn.current = true;
				currentModel.GetComponent<Animator>().Play("Ready_go");
				// Only the sniper's own branch undoes its zoom, so a switch made while zoomed
				// restores the view here.
				drawSniper = false;
				GameObject.FindGameObjectWithTag("WeaponCamera").GetComponent<Camera>().enabled = true;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.TiltShift>().enabled = false;
				Camera.main.fieldOfView = 60.0f;
			}
		}
	}
	
	void Fire() {

		// Recoil is added once per shot, not once per ray.
		GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController> ().m_MouseLook.kick += currentWeapon.backKick;

		for (int i = 0; i < currentWeapon.bulletsPerShot; i++) {
			RaycastHit hit;
			// Independent x and y offsets put the rays in a square 2 times fireRadius wide around
			// the screen center.
			Ray ray = Camera.main.ScreenPointToRay (new Vector3 ((Screen.width / 2) + (UnityEngine.Random.Range (-currentWeapon.fireRadius, currentWeapon.fireRadius)), (Screen.height / 2) + (UnityEngine.Random.Range (-currentWeapon.fireRadius, currentWeapon.fireRadius)), 0));
			if (Physics.Raycast (ray, out hit, 100, rayMask)) {
				GameObject clone;
				zombie_controller zc = hit.collider.transform.root.gameObject.GetComponent<zombie_controller>();
				// Damage by part: head 10x, body 2x, hands half, leg 1x. Damage is truncated to an
				// int first, so 25.7 gives 250 on the head and 12 on a hand.
				switch (hit.collider.tag) {
					case "zm_head":
						// Head and hand hits count only while that part's object is active.
						if (zc.head.activeSelf) {
							zc.applyDamage(((int)currentWeapon.damage)*10);
							// Non-pistol weapons with damage of 20 or more also call the part's
							// Rush method and move the hit object to layer NPCs.
							if ((currentWeapon.type != weaponType.pistol) && (currentWeapon.damage >= 20)) {
								zc.headRush();
								hit.transform.gameObject.layer = LayerMask.NameToLayer("NPCs");
							}
							clone = (GameObject)Instantiate (bloodEffect, hit.point, hit.transform.rotation);
							clone.transform.up = hit.normal;
						}
						break;
					case "zm_body":
						zc.applyDamage(((int)currentWeapon.damage)*2);
						clone = (GameObject)Instantiate (bloodEffect, hit.point, hit.transform.rotation);
						clone.transform.up = hit.normal;
						break;
					case "zm_lefthand":
						if (zc.leftHand.activeSelf) {
							zc.applyDamage (((int)currentWeapon.damage) / 2);
							if ((currentWeapon.type != weaponType.pistol) && (currentWeapon.damage >= 20)) {
								zc.leftHandRush();
								hit.transform.gameObject.layer = LayerMask.NameToLayer("NPCs");
							}
							clone = (GameObject)Instantiate (bloodEffect, hit.point, hit.transform.rotation);
							clone.transform.up = hit.normal;
						}
						break;
					case "zm_righthand":
						if (zc.rightHand.activeSelf) {
							zc.applyDamage (((int)currentWeapon.damage) / 2);
							if ((currentWeapon.type != weaponType.pistol) && (currentWeapon.damage >= 20)) {
								zc.rightHandRush();
								hit.transform.gameObject.layer = LayerMask.NameToLayer("NPCs");
							}
							clone = (GameObject)Instantiate (bloodEffect, hit.point, hit.transform.rotation);
							clone.transform.up = hit.normal;
						}
						break;
					case "zm_leg":
						zc.applyDamage(((int)currentWeapon.damage));
						clone = (GameObject)Instantiate (bloodEffect, hit.point, hit.transform.rotation);
						clone.transform.up = hit.normal;
						break;
					default:
						if (hit.collider.tag != "nomarks") {
							clone = (GameObject)Instantiate(dirtEffect, hit.point, hit.transform.rotation);
							clone.transform.up = hit.normal;
						}
						break;
				}
				Rigidbody rb = hit.collider.gameObject.GetComponent<Rigidbody>();
				if (rb != null) {
					// The push uses the rigidbody's own forward axis, not the ray direction, with
					// a force of 1000 times damage.
					rb.AddForce(rb.transform.forward * (1000*currentWeapon.damage));
				}
			}
		}
	}
	
	void OnGUI() {
		GUI.depth = 2000;
		GUI.skin = skin;
		
		if (draw) {
			// The shadow copy sits 3 pixels right and down and is drawn first, so the main label
			// lies on top.
			if (drawCost) {
				GUI.Label(new Rect (3,Screen.height/2+113,Screen.width,button.height),"Press E to buy\n"+_cost.ToString()+"$",font_shadow);
			}
			GUI.Label(new Rect (0,Screen.height/2+110,Screen.width,button.height),"Press E to buy\n"+_cost.ToString()+"$",font);
		}
		// The crosshair shows only with a weapon equipped, no prompt and no scope.
		if (!draw && currentWeapon != null && !drawSniper) {
			draw_aim = 1;
		} else {
			draw_aim = 0;
		}
		if (drawSniper) {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), sniperScope, ScaleMode.ScaleToFit,true);
		}
		//screen blood
		GUI.color = new Color(1f,1f,1f,_dmg/100);
		// An alpha of _dmg/100 means 50 recent damage draws the blood half opaque, and it fades as
		// _dmg decays.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blood, ScaleMode.ScaleToFit,true);
	}
}
