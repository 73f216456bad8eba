using HauntedHouse.model;

namespace HauntedHouse
{
    /// <summary>
    /// Represents something that can be teleported to a location.
    /// </summary>
    interface Teleportable
    {
        /// <summary>
        /// Moves the object straight to the location without walking a path.
        /// </summary>
        void teleport(Location location);
    }
}
