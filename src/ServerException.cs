using System;

/// <summary>
/// An error answered by the online-game service; PlaytomicException narrows it.
/// </summary>
[Serializable]
public class ServerException : ApiException
{
	public ServerException(string message = "", Exception inner = null) : base(message, inner) { }
}
