namespace Mathematics.LA
{
    /// <summary>
    /// 2D vector.
    /// </summary>
    public struct Vector2D
    {
        /// <summary>
        /// Coordinates
        /// </summary>
        public double X1, X2;
    }
}
