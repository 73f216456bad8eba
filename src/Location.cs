using System;

namespace HauntedHouse
{
    /// <summary>
    /// A mutable position on the level grid, x across and y down.
    /// </summary>
    class Location
    {
        int x;
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        int y;
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public Location(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public Location(Location other) : this(other.X, other.Y)
        {
        }

        /// <summary>
        /// Moves this location one step in the given direction.
        /// </summary>
        public void applyDelta(Direction direction)
        {
            x += direction.DeltaX;
            y += direction.DeltaY;
        }

        /// <summary>
        /// Checks if a location lies within bounds, both corners included.
        /// </summary>
        /// <param name="bounds">bounds[0] is the low corner, bounds[1] the high one</param>
        public static bool isInBounds(Location location, Location[] bounds)
        {
            return location.X >= bounds[0].X && location.X <= bounds[1].X && location.Y >= bounds[0].Y && location.Y <= bounds[1].Y;
        }

        /// <summary>
        /// Returns a random location within bounds, both corners included.
        /// </summary>
        public static Location randomLocation(Random random, Location[] bounds)
        {
            return new Location(random.Next(bounds[0].X, bounds[1].X + 1), random.Next(bounds[0].Y, bounds[1].Y + 1));
        }

        /// <summary>
        /// Returns the straight-line distance between two locations.
        /// </summary>
        public static double getDistance(Location start, Location end)
        {
            int deltaX = end.X - start.X;
            int deltaY = end.Y - start.Y;
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }

        public override bool Equals(object other)
        {
            Location otherLocation = other as Location;
            return otherLocation != null && otherLocation.X == X && otherLocation.Y == Y;
        }

        public override int GetHashCode()
        {
            return (x * 397) ^ y;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
