using System;
using System.Collections.Generic;

/// <summary>
/// String-keyed record of the online-game service, read through typed getters.
/// </summary>
public class PDictionary : Dictionary<string, object>
{
	/// <summary>
	/// A missing key reads as null.
	/// </summary>
	public string GetString(string key)
	{
		return ContainsKey(key) ? Convert.ToString(this[key]) : null;
	}

	/// <summary>
	/// A missing key reads as 0.
	/// </summary>
	public long GetLong(string key)
	{
		return ContainsKey(key) ? Convert.ToInt64(this[key]) : 0;
	}

	public void SetProperty(string key, object value)
	{
		this[key] = value;
	}
}
