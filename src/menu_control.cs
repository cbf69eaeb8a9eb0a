using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class menu_control : MonoBehaviour
{
	/**
	 * In this script you can open and close the game menu just by pressing ESC
	 */
	public GameObject menu;
    private GameObject player;

    public menu_control()
    {
    }

    // Use this for initialization
    void Start()
    {
      // This needs an object tagged Player in the scene at Start.
      player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
      if(Input.GetKeyDown(KeyCode.Escape))
      {
        menu.SetActive(!menu.activeSelf);

       // Timescale 0 also halts FixedUpdate, and disabling the controller stops mouse look.
       // map00_events.resume repeats the closing branch, so keep the two in step.
       if(menu.activeSelf)
       {
         Cursor.visible = true;
         Cursor.lockState = CursorLockMode.None;
         player.GetComponent<FirstPersonController>().enabled = false;
         Time.timeScale = 0;
       }
       else
       {
         Cursor.visible = false;
         Cursor.lockState = CursorLockMode.Locked;
         player.GetComponent<FirstPersonController>().enabled = true;
         Time.timeScale = 1;
       }

      }
    }
}
