namespace BestHTTP.Decompression.Zlib
{
    /// <summary>
    /// Describes options for how the compression algorithm is executed.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        /// The default strategy. Use this for ordinary data.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Use this for filtered data or data from image compression. 
        /// This strategy causes more filtering and fewer string matches.
        /// </summary>
        Filtered = Default + 1,

        /// <summary>
        /// Use this to force Huffman encoding only (no string match).
        /// </summary>
        HuffmanOnly = Filtered + 1,
    }
}
