namespace Mathematics.LA
{
    /// <summary>
    /// General second order tensor in 2D, row by row.
    /// </summary>
    public struct Tensor2D
    {
        /// <summary>
        /// Components
        /// </summary>
        public double X11, X12, X21, X22;
    }
}
