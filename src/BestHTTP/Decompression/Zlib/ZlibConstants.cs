namespace BestHTTP.Decompression.Zlib
{
    /// <summary>
    /// A bunch of constants used in the Zlib interface.
    /// </summary>
    public static class ZlibConstants
    {
        /// <summary>
        /// The maximum number of window bits for the Deflate algorithm.
        /// </summary>
        public const int WindowBitsMax = 15; // 32K LZ77 window

        /// <summary>
        /// The default number of window bits for the Deflate algorithm.
        /// </summary>
        public const int WindowBitsDefault = WindowBitsMax;

        /* Return codes for the compression/decompression functions. Negative
         * values are errors, positive values are used for special but normal events.
         */

        /// <summary>
        /// indicates everything is A-OK
        /// </summary>
        public const int Z_OK = 0;
        /// <summary>
        /// Used to indicate the end of a zlib stream.
        /// </summary>
        public const int Z_STREAM_END = 1;
        /// <summary>
        /// This is used internally to indicate that a preset dictionary is needed to complete the request. 
        /// </summary>
        public const int Z_NEED_DICT = 2;
        /// <summary>
        /// This is returned when inflation or deflation is called when the stream state is not as expected.
        /// This can happen when you've mis-specified the wbits, or when you try to decompress data
        /// that is not actually zlib/deflate/gzip/base64 wrapped.
        /// </summary>
        public const int Z_STREAM_ERROR = -2;
        /// <summary>
        /// This is returned when you try to decompress data that has not validated CRC.
        /// </summary>
        public const int Z_DATA_ERROR = -3;
        /// <summary>
        /// The library returns this code when avail_in, or avail_out, are 0 when actual I/O is required. 
        /// </summary>
        public const int Z_BUF_ERROR = -5;
        /// <summary>
        /// The size of the working buffer used in the ZlibCodec class.  Defaults to 16384 bytes.
        /// </summary>
        public const int WorkingBufferSizeDefault = 16384;
        /// <summary>
        /// The minimum size of the working buffer used in the ZlibCodec class.  Currently it is 1024 bytes.
        /// </summary>
        public const int WorkingBufferSizeMin = 1024;
    }
}
