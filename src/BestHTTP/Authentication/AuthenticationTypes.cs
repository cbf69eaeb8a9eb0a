namespace BestHTTP.Authentication
{
    /// <summary>
    /// Specifies the authentication type of a Challenge.
    /// </summary>
    public enum AuthenticationTypes
    {
        /// <summary>
        /// Invalid authentication type.
        /// </summary>
        Unknown,

        /// <summary>
        /// Plain text authentication.
        /// </summary>
        Basic,

        /// <summary>
        /// Cryptographically hashed authentication.
        /// </summary>
        Digest
    }
}
