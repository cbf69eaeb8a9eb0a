namespace BestHTTP.Decompression.Zlib
{
    /// <summary>
    /// The compression level to be used when using a <c>DeflateStream</c>
    /// or <c>ZlibStream</c> with CompressionMode.Compress.
    /// </summary>
    public enum CompressionLevel
    {
        /// <summary>
        /// None means that the data will be simply stored, with no change at all.
        /// If you are producing ZIPs for archive purposes, this produces a file that
        /// is larger than the original.
        /// </summary>
        None = 0,

        /// <summary>
        /// Same as None.
        /// </summary>
        Level0 = 0,

        /// <summary>
        /// The fastest but least effective compression.
        /// </summary>
        BestSpeed = 1,

        /// <summary>
        /// A synonym for <see cref="Level1"/>.
        /// </summary>
        Level1 = 1,

        /// <summary>
        /// Pretty good compression!
        /// </summary>
        Level2 = 2,

        /// <summary>
        /// Better compression than Level2!
        /// </summary>
        Level3 = 3,

        /// <summary>
        /// Good compression!
        /// </summary>
        Level4 = 4,

        /// <summary>
        /// Better compression than Level4!
        /// </summary>
        Level5 = 5,

        /// <summary>
        /// <para> The default compression level, with a good balance of speed and compression efficiency.</para>
        /// </summary>
        /// <remarks>
        /// <para> Parenthetically, I think the default compression level is perhaps <see cref="Zlib.CompressionLevel.Level6"/>
        /// the <c>ZLIB</c> library and in the Unix gzip model may have come from different design
        /// considerations: Speed versus size.  </para>
        /// 
        /// <para>
        /// All other things being equal, compressed data is preferred to uncompressed data.
        /// This leads me to believe that <see cref="Zlib.CompressionLevel.Default"/> should be higher than <c>level 1</c>.
        /// Your mileage may vary.  YMMV. </para>
        /// </remarks>
        Default = 6,

        /// <summary>
        /// A synonym for <see cref="Default"/>.
        /// </summary>
        Level6 = 6,

        /// <summary>
        /// Pretty good compression!
        /// </summary>
        Level7 = 7,

        /// <summary>
        /// Better compression than Level7!
        /// </summary>
        Level8 = 8,

        /// <summary>
        /// The "best" compression, where best means greatest reduction in size of the input data stream.
        /// This is also the slowest compression.
        /// 
        /// </summary>
        BestCompression = 9,

        /// <summary>
        /// A synonym for <see cref="BestCompression"/>.
        /// </summary>
        Level9 = 9,
    }
}
