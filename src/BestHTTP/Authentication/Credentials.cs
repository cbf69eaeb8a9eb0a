using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace BestHTTP.Authentication
{
	/// <summary>
	/// A structure that holds the username and password pair.
	/// </summary>
	public sealed class Credentials
	{
		/// <summary>
		/// Authentication type that represents this credential.
		/// </summary>
		/// <value>The type.</value>
		public AuthenticationTypes Type { get; private set; }

		/// <summary>
		/// Clear text, or PublicKey if the Type == AuthenticationTypes.NTLM
		/// </summary>
		/// <value>The name of the user.</value>
		public string UserName { get; private set; }
		
		/// <summary>
		/// Plain text password, or PrivateKey if the Type == AuthenticationTypes.NTLM
		/// </summary>
		/// <value>The password.</value>
		public string Password { get; private set; }

		/// <summary>
		/// Defaults Type to AuthenticationTypes.Unknown.
		/// </summary>
		public Credentials(string userName, string password)
			:this(AuthenticationTypes.Unknown, userName, password)
		{
		}

		/// <summary>
		/// The setters are private and only assigned here, so a Credentials instance never changes
		/// after construction.
		/// </summary>
		public Credentials(AuthenticationTypes type, string userName, string password)
		{
			this.Type = type;
			this.UserName = userName;
			this.Password = password;
		}
	}
}
