namespace BestHTTP.Forms
{
    /// <summary>
    /// How the library have to add fields to a post request
    /// </summary>
    public enum HTTPFormUsage
    {
        /// <summary>
        /// The plugin will use the Multipart form if the request has binary data(or file) otherwise it will use a UrlEncoded one. If the request is in raw mode(if you call UseRawForm()), then it does the same, but sends the result in the RawFormData field and doesn't populate Form.Entries.
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// List parameters will be url encoded then added to the request body: name=Nick&#038;wife=Maggie
        /// </summary>
        UrlEncoded,

        /// <summary>
        /// Standard MIME Multipart form
        /// </summary>
        Multipart,

        /// <summary>
        /// A special form type. Each field is the same as in UrlEncoded form type, but it parses the Content-Type header and if the contenty type is "application/json", then it doesn't build a string: name=Nick&#038;wife=Maggie, instead creates a string in JSon format: "{"name":"Nick","wife":"Maggie"}"
        /// </summary>
        Unity
    }
}
