namespace BestHTTP.Decompression.Zlib
{
    /* ReSharper disable InconsistentNaming */

    internal enum BlockState
    {
        /// <summary>
        /// The block needs more input before it can go on.
        /// </summary>
        NeedMore = 0,

        /// <summary>
        /// Signals that a deflate block has been completed.
        /// </summary>
        BlockDone,

        /// <summary>
        /// Signals that the <c>finish</c> has started, but is not yet complete.
        /// </summary>
        FinishStarted,

        /// <summary>
        /// Signals that deflation has been performed, and compression is complete.
        /// </summary>
        FinishDone
    }
}
