using UnityEngine;

public class log_case_control : MonoBehaviour
{
	/**
	 * In this script you can find which positions logs are placed and an instance to get the logs at the specifc position!
	 */
  [SerializeField]
  public Transform[] logPos;
	public log_control[] logs;
	public GameObject logInst;

	/// <summary>
	/// A value set in the Inspector overrides this default.
	/// </summary>
	public int repairCost = 100;
  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
}
