namespace HauntedHouse.display
{
    /// <summary>
    /// Stores a colored drawing grid, which includes color and characters in their own multidimensional arrays
    /// </summary>
    struct ColoredDrawingGrid
    {
        /// <summary>
        /// The three arrays are meant to have the same size, one entry per screen cell.
        /// </summary>
        public char[,] characterBuffer;
        public byte[,] backgroundColorBuffer;
        public byte[,] foregroundColorBuffer;
    }
}
