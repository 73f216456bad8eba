namespace HauntedHouse  {
    /// <summary>
    /// This class represents a combination of direction constants 
    /// and direction names, similar to an enumerator.
    /// </summary>
    sealed class Direction {
        /// <summary>
        /// These indices are positions in the directions array below, not the declaration order of
        /// the instances. The four straight directions take 0-3 so randomNonDiagonalDirection can
        /// draw from just that range.
        /// </summary>
        public static readonly int NORTH_INDEX = 0;
        public static readonly int EAST_INDEX = 1;
        public static readonly int SOUTH_INDEX = 2;
        public static readonly int WEST_INDEX = 3;
        public static readonly int NORTH_EAST_INDEX = 4;
        public static readonly int SOUTH_EAST_INDEX = 5;
        public static readonly int SOUTH_WEST_INDEX = 6;
        public static readonly int NORTH_WEST_INDEX = 7;

        /// <summary>
        /// Static initializers run in text order, so these instances must stay above the directions
        /// array, or it would capture nulls. North has deltaY -1, so y grows downward as on screen.
        /// </summary>
        public static readonly Direction NORTH =      new Direction("North",      0, -1);
        public static readonly Direction NORTH_EAST = new Direction("Northeast",  1, -1);
        public static readonly Direction EAST =       new Direction("East",       1,  0);
        public static readonly Direction SOUTH_EAST = new Direction("Southeast",  1,  1);
        public static readonly Direction SOUTH =      new Direction("South",      0,  1);
        public static readonly Direction SOUTH_WEST = new Direction("Southwest", -1,  1);
        public static readonly Direction WEST =       new Direction("West",      -1,  0);
        public static readonly Direction NORTH_WEST = new Direction("Northwest", -1, -1);

        /// <summary>
        /// An array of all of the enumerated
        /// direction objects.
        /// </summary>
        private static readonly Direction[] directions = { 
            NORTH, EAST, SOUTH, WEST, NORTH_EAST, SOUTH_EAST, SOUTH_WEST, NORTH_WEST
        };

        /// <summary>
        /// The direction's english name.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// The number of spaces to move horizontally
        /// if movement in this direction.
        /// </summary>
        public readonly int deltaX;
        
        /// <summary>
        /// The number of spaces to move vertically
        /// if movement in this direction.
        /// </summary>
        public readonly int deltaY;

        /// <summary>
        /// The english name of this direction.
        /// </summary>
        public string Name {
            get { return name; }
        }

        /// <summary>
        /// The number of spaces to move horizontally
        /// if movement in this direction.
        /// </summary>
        public int DeltaX {
            get { return deltaX; }
        }

        /// <summary>
        /// The number of spaces to move vertically
        /// if movement in this direction.
        /// </summary>
        public int DeltaY {
            get { return deltaY; }
        }
        
        /// <summary>
        /// Private constructor.
        /// This instantiates a direction using its 
        /// English name and the amount to change
        /// each coordinate in this direction.
        /// </summary>
        /// <param name="name">The direction's English name.</param>
        /// <param name="deltaX">The horizontal movement distance.</param>
        /// <param name="deltaY">The vertical movement distance.</param>
        private Direction(string name, int deltaX, int deltaY) {
            this.name = name;
            this.deltaX = deltaX;
            this.deltaY = deltaY;
        }

        /// <summary>
        /// This retrieves an index that can be used to sort directions.
        /// </summary>
        /// <returns>An index.</returns>
        public int getIndex() {
            // The constructor is private and each instance appears once in the array, so this
            // always finds a match; the cost is a linear scan of eight entries.
            for (int i=0; i < directions.Length; ++ i) {
                if (directions[i] == this) {
                    return i;
                }
            }
            throw new System.Exception("Cannot find index!");
        }

        /// <summary>
        /// Gets the direction whose index is the given constant.
        /// </summary>
        /// <param name="constant">A direction constant.</param>
        /// <returns>The direction object.</returns>
        public static Direction getDirection(int constant) {
            // The constant must be 0-7; anything else throws IndexOutOfRangeException.
            return directions[constant];
        }

        /// <summary>
        /// Returns a random non-diagonal direction.
        /// </summary>
        /// <param name="random">The random number generator.</param>
        /// <returns>The direction.</returns>
        public static Direction randomNonDiagonalDirection(System.Random random) {
            // Random.Next's upper bound is exclusive, so this picks index 0-3: North, East, South
            // or West.
            return directions[random.Next(0, 4)];
        }

        /// <summary>
        /// Gets a random direction object.
        /// </summary>
        /// <param name="random">The random number generator.</param>
        /// <returns>A random direction.</returns>
        public static Direction randomDirection(System.Random random) {
            return directions[random.Next(0, directions.Length)];
        }
        
        /// <summary>
        /// Gets the direction that is opposite to 
        /// a given direction.
        /// </summary>
        /// <param name="direction">The given direction.</param>
        /// <returns>The direction's inverse.</returns>
        public static int getInverseDirection(int direction) {
            // Works on indices, not Direction objects: 4 (Northeast) maps to 6 (Southwest). Values
            // outside 0-7 throw.
            switch (direction) {
                case 0:
                    return SOUTH_INDEX;
                case 1:
                    return WEST_INDEX;
                case 2:
                    return NORTH_INDEX;
                case 3:
                    return EAST_INDEX;
                case 4:
                    return SOUTH_WEST_INDEX;
                case 5:
                    return NORTH_WEST_INDEX;
                case 6:
                    return NORTH_EAST_INDEX;
                case 7:
                    return SOUTH_EAST_INDEX;
                default:
                    throw new System.ArgumentException("Invalid direction.");
            }
        }
        
        /// <summary>
        /// Gets the direction towards one location 
        /// from another location.
        /// </summary>
        /// <param name="start">One location.</param>
        /// <param name="end">Another location.</param>
        /// <returns>The direction.</returns>
        public static Direction getDirection(Location start, Location end) {
            // Any off-axis target maps to a diagonal, not only exact 45-degree ones. From (2,5) to
            // (9,3) gives NORTH_EAST, since y grows downward. Equal locations fall through to
            // null, so callers must check for it.
            if (start.X == end.X) {
                if (start.Y < end.Y) { //if end is below start
                    return SOUTH;
                } else if (start.Y > end.Y) { //if end is above start
                    return NORTH;
                }
            } else if (start.Y == end.Y) {
                if (start.X < end.X) { //if end is to the right
                    return EAST;
                } else if (start.X > end.X) { //if end is to the left
                    return WEST;
                }
            } else {
                if (start.X > end.X && start.Y > end.Y) { //if end is to the upper left
                    return NORTH_WEST;
                } else if (start.X < end.X && start.Y < end.Y) { //if end is to the lower right
                    return SOUTH_EAST;
                } else if (start.X > end.X && start.Y < end.Y) { //if end is to the lower left
                    return SOUTH_WEST;
                } else if (start.X < end.X && start.Y > end.Y) { //if end is to the upper right
                    return NORTH_EAST;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether this direction equals another direction.
        /// </summary>
        /// <param name="other">The other direction.</param>
        /// <returns>True if they are the same, false if not.</returns>
        public override bool Equals(object other) {
            // Each direction is a single shared instance, so comparing indices amounts to
            // comparing references.
            if (other is Direction) { //if the given parameter is a direction
                Direction otherDirection = (Direction)other; //cast the parameter to a direction
                return this.getIndex() == otherDirection.getIndex(); //compare the indices
            }
            return false;
        }

        /// <summary>
        /// Converts this direction to a string for debug purposes.
        /// </summary>
        /// <returns>The string representation of this direction.</returns>
        public override string ToString() {
            return this.name + "(Index " + this.getIndex() + ")";
        }
    }
}
