/*
 * Exception passing an optional message and inner exception to ServerException.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlaytomicException : ServerException
{
	public PlaytomicException(string message = "", Exception inner = null) : base(message, inner)
	{
	}
}
