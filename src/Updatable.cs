namespace HauntedHouse
{
    /// <summary>
    /// Represents something that can be updated
    /// </summary>
    interface Updatable
    {
        /// <summary>
        /// The meaning of type is left to each implementation.
        /// </summary>
        void update(int type);
    }
}
