/*
 * Serializable exception whose message and inner exception are both optional constructor
 * arguments.
 */
using System;

[Serializable]
public class ApiException : Exception
{
	public ApiException(string message = "", Exception inner = null) : base(message, inner) { }
}
