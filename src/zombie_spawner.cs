/*
 * Spawns zombies in levels. Each level runs zmMultiplayer*spawnLevel waves, one zombie per spawn
 * point per wave, separated by a spawn countdown. When the waves run out it counts down _waitTime,
 * then raises spawnLevel by 3 while it is below 20 and starts the next level.
 */
using UnityEngine;

public class zombie_spawner : MonoBehaviour {
	
	/// <summary>
	/// Number of waves per level step; the default 5 gives 5 waves at level 1 and 20 at level 4.
	/// </summary>
	public int zmMultiplayer = 5;
	[Range(20f, 200f)]
	public float maxSpawnSpeed = 200; 
	public float speedDecrement = 10;
	
	[Range(1f, 10f)]
	public int spawnLevel = 1;
	
	[SerializeField]
	public Transform[] spawnPoints;
	public GameObject zombie;
	public AudioClip lvlSound;
	
	[Range(10f, 100f)]
	public float waitTime = 1;

	private float spawnSpeed;
	private float _spawnSpeed;
	private int zmCount;
	private int _zmCount;
	private float _waitTime;
	
	void Start () {
		setLevel();
	}
	
	/// <summary>
	/// Both countdowns drop 0.1 per fixed step, so a spawnSpeed of 200 spans 2000 steps.
	/// </summary>
	void FixedUpdate () {
		if(_zmCount>0){
			if(_spawnSpeed>0){
				_spawnSpeed-=0.1f;
			}else{
				// Each wave instantiates one zombie at every spawn point, so three points and five
				// waves give fifteen zombies.
				foreach(Transform pos in spawnPoints){
					Instantiate(zombie, pos.position, Quaternion.identity);
				}
				_zmCount--;
				_spawnSpeed = spawnSpeed;
			}
		}else{
			if(_waitTime>0){
				_waitTime-=0.1f;
			}else{

				// Starting from 1 the levels run 1, 4, 7, 10, 13, 16, 19, 22 and then stay at 22.
				if(spawnLevel<20)
					spawnLevel += 3;

				setLevel();
			}
		}
	}
	
	void setLevel(){
		zmCount = zmMultiplayer*spawnLevel;
		// Example with maxSpawnSpeed 200 and speedDecrement 10: level 1 gives 200, level 4 gives
		// 170, level 19 gives 20 and level 22 gives -10, so at level 22 a wave spawns every fixed
		// step.
		spawnSpeed = maxSpawnSpeed+speedDecrement-(speedDecrement*spawnLevel);
		_spawnSpeed = spawnSpeed;
		_zmCount = zmCount;
		
		_waitTime = waitTime;
		
		// Plays lvlSound at the spawner at each level start, including the first one from Start.
		AudioSource.PlayClipAtPoint(lvlSound, transform.position);
	}
}
