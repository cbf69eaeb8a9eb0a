/*
 * Keeps a log's hit points and sends them each physics step to the my_gui object through
 * SendMessage. The parent's name picks the door: LogCase is door1 and LogCase (1) is door2. The
 * names log0, log1 and log2 pick log1, log2 and log3. Any other name sends nothing.
 */
using UnityEngine;

public class log_control : MonoBehaviour
{
	/*
	 * Gets the current Health of the Log and updates it in the HUD.
	 * If its health runs out, destroy that object.
	 */
	public int hp = 100;
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void FixedUpdate()
  {
		// Requires a parent transform; without one this line throws.
		if(this.gameObject.transform.parent.name == "LogCase")
		{
			if(this.gameObject.name == "log0")
			{
				GameObject.Find("my_gui").SendMessage("set_door1_log1", hp);
			}
			if(this.gameObject.name == "log1")
			{
				GameObject.Find("my_gui").SendMessage("set_door1_log2", hp);
			}
			if(this.gameObject.name == "log2")
			{
				GameObject.Find("my_gui").SendMessage("set_door1_log3", hp);
			}
		}

		if(this.gameObject.transform.parent.name == "LogCase (1)")
		{
			if(this.gameObject.name == "log0")
			{
				GameObject.Find("my_gui").SendMessage("set_door2_log1", hp);
			}
			if(this.gameObject.name == "log1")
			{
				GameObject.Find("my_gui").SendMessage("set_door2_log2", hp);
			}
			if(this.gameObject.name == "log2")
			{
				GameObject.Find("my_gui").SendMessage("set_door2_log3", hp);
			}
		}

  }
	public void applyDamage(int h)
	{
		// Damage is ignored once hp is zero, so a log waiting on Destroy is not reported again.
		if(hp > 0)
		{
			hp-=h;
			// For example, hp 20 hit by 30 drops to -10, is clamped to 0, and the log is
			// destroyed.
			if(hp <= 0)
			{
				hp=0;
				// FixedUpdate stops once the object is gone, so the zero is sent here or the HUD
				// would keep showing the last value.
				if(this.gameObject.transform.parent.name == "LogCase")
				{
					if(this.gameObject.name == "log0")
					{
						GameObject.Find("my_gui").SendMessage("set_door1_log1", hp);
					}
					if(this.gameObject.name == "log1")
					{
						GameObject.Find("my_gui").SendMessage("set_door1_log2", hp);
					}
					if(this.gameObject.name == "log2")
					{
						GameObject.Find("my_gui").SendMessage("set_door1_log3", hp);
					}
				}

				if(this.gameObject.transform.parent.name == "LogCase (1)")
				{
					if(this.gameObject.name == "log0")
					{
						GameObject.Find("my_gui").SendMessage("set_door2_log1", hp);
					}
					if(this.gameObject.name == "log1")
					{
						GameObject.Find("my_gui").SendMessage("set_door2_log2", hp);
					}
					if(this.gameObject.name == "log2")
					{
						GameObject.Find("my_gui").SendMessage("set_door2_log3", hp);
					}
				}
				Destroy(this.gameObject);
			}
		}
	}
}
