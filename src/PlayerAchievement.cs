using System.Collections.Generic;

/// <summary>
/// Achievement record of the online-game service, holding the keys it was loaded from.
/// </summary>
public class PlayerAchievement : PDictionary
{
	public PlayerAchievement(Dictionary<string, object> data)
	{
		foreach (string k in data.Keys)
		{
			this[k] = data[k];
		}
	}
}
