using System;
using System.Collections.Generic;
using System.Linq;
using HauntedHouse.model;
using HauntedHouse.model.level;

namespace HauntedHouse
{
    /// <summary>
    /// Represents a room in which an entity can move in, with doors on its sides.
    /// </summary>
    class Room
    {
        readonly List<Door> doors = new List<Door>();

        readonly Location location;
        public Location Location
        {
            get
            {
                return this.location;
            }
        }

        int width;
        public int Width
        {
            get
            {
                return this.width;
            }
        }

        int height;
        public int Height
        {
            get
            {
                return this.height;
            }
        }

        byte insideColor = ColorChange.COLOR_BLACK;
        public byte InsideColor
        {
            get
            {
                return this.insideColor;
            }
            set
            {
                this.insideColor = value;
            }
        }

        byte borderColor = ColorChange.COLOR_DARKGRAY;
        public byte BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
            }
        }

        public Room(Location location, int width, int height)
        {
            this.location = location;
            this.height = height;
            this.width = width;
        }

        public Location getUpperBounds()
        {
            // The far corner is Location plus width and height, one cell past the last cell that
            // isEdge treats as part of the room.
            return new Location(Location.X + width, Location.Y + height);
        }

        public Location getUpperRightCorner()
        {
            return new Location(Location.X + width, Location.Y);
        }

        public Location getLowerLeftCorner()
        {
            return new Location(Location.X, Location.Y + height);
        }

        public bool isAtAllInBounds(Location[] bounds)
        {
            // Checks only the four corners and three inner points, so a room that only grazes the
            // bounds between these points can be missed.
            return Location.isInBounds(Location, bounds) ||
                    Location.isInBounds(getUpperRightCorner(), bounds) ||
                    Location.isInBounds(getLowerLeftCorner(), bounds) ||
                    Location.isInBounds(getUpperBounds(), bounds) ||
                    Location.isInBounds(new Location(Location.X + width / 2, Location.Y + height / 2), bounds) ||
                    Location.isInBounds(new Location(Location.X + (int)(width / 1.5), Location.Y + (int)(height / 1.5)), bounds) ||
                    Location.isInBounds(new Location(Location.X + (width / 4), Location.Y + (height / 4)), bounds);
        }

        /// <summary>
        /// Checks if the given location is on the edge of this room.
        /// Doesn't include doors. * = edge
        ///
        /// *****
        /// *   *
        ///     *
        /// *   *
        /// *****
        /// 
        /// </summary>
        /// <param name="location">The location to check</param>
        /// <returns>True if it is on the edge</returns>
        public bool isOnEdge(Location location)
        {
            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    // Only the outer ring of cells counts as edge. Door cells are left out, so the
                    // player can walk through them.
                    if (x == 0 || y == 0 || x == Width - 1 || y == Height - 1)
                    {

                        int calcX = x + Location.X;
                        int calcY = y + Location.Y;

                        if (location.X == calcX && location.Y == calcY && !isDoor(x, y))
                        {
                            return true;
                        }

                    }
                }
            }
            return false;
        }

        public void addDoor(Door door)
        {
            // North and south doors are measured against the width, east and west doors against
            // the height.
            if (door.Side == Direction.NORTH_INDEX || door.Side == Direction.SOUTH_INDEX)
            {
                if (door.Size > width)
                {
                    throw new ArgumentException("Door is longer then the wall!");
                }
            }
            else if (door.Side == Direction.EAST_INDEX || door.Side == Direction.WEST_INDEX)
            {
                if (door.Size > height)
                {
                    throw new ArgumentException("Door is longer then the wall!");
                }
            }
            // A room holds at most one door per side.
            if (getDoor(door.Side) != null)
            {
                throw new Exception("There is already a door on that side.");
            }

            doors.Add(door);
        }

        /// <summary>
        /// Returns the door on a given side.
        /// </summary>
        /// <param name="side">The side (from the direction class)</param>
        public Door getDoor(int side)
        {

            foreach (Door d in doors)
            {
                if (d.Side == side)
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the side the "room" coordinates are on.
        /// 
        /// (Ex. 0,0 would be considered NORTH_WEST when corners are included)
        /// </summary>
        /// <param name="roomX">The X position relative to the room</param>
        /// <param name="roomY">The Y position relative to the room</param>
        /// <param name="includeCorners">Whether corner sides may be returned</param>
        public int getSide(int roomX, int roomY, bool includeCorners)
        {
            // Every cell that is not on the west, east or south wall falls back to NORTH,
            // including cells inside the room.
            int side = Direction.NORTH_INDEX;

            // The west and east checks come before the south check, so a bottom corner counts as
            // west or east unless corners are included.
            if (roomX == 0 && roomY > 0)
            {
                side = Direction.WEST_INDEX;
            }
            else if (roomX == Width - 1 && roomY > 0)
            {
                side = Direction.EAST_INDEX;
            }

            else if (roomY == Height - 1 && roomX > 0)
            {
                side = Direction.SOUTH_INDEX;
            }

            if (includeCorners)
            {
                if (roomX == 0 && roomY == 0)
                {
                    side = Direction.NORTH_WEST_INDEX;
                }

                else if (roomX == 0 && roomY == Height - 1)
                {
                    side = Direction.SOUTH_WEST_INDEX;
                }

                else if (roomX == Width - 1 && roomY == 0)
                {
                    side = Direction.NORTH_EAST_INDEX;
                }

                else if (roomX == Width - 1 && roomY == Height - 1)
                {
                    side = Direction.SOUTH_EAST_INDEX;
                }

            }

            return side;

        }

        /// <summary>
        /// Checks to see if one of the door instances is at the specified X and Y RELATIVE TO ROOM
        /// </summary>
        /// <param name="roomX">X Coordinate RELATIVE TO ROOM</param>
        /// <param name="roomY">Y Coordinate RELATIVE TO ROOM</param>
        /// <returns></returns>
        public bool isDoor(int roomX, int roomY)
        {
            int side = getSide(roomX, roomY, false);
            Door door = getDoor(side);
            if (door != null)
            {
                int size = Width;
                int position = roomX;

                if (side == Direction.EAST_INDEX || side == Direction.WEST_INDEX)
                {
                    size = Height;
                    position = roomY;
                }

                int centerPoint = size / 2;

                // The door spans both sides of the wall's centre, exclusive at each end. For
                // example, a width of 10 and size 2 give cells 4 to 6.
                if (position > (centerPoint - door.Size) && position < (centerPoint + door.Size))
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Checks to see if the specified absolute point is in this room
        /// </summary>
        /// <param name="location">The location to see if it is in the room</param>
        public bool pointIsInRoom(Location location)
        {
            int maxX = Location.X + width;
            int maxY = Location.Y + height;
            // The upper bounds are exclusive, so this is the same area that isOnEdge walks.
            return location.X >= Location.X && location.X < maxX && location.Y >= Location.Y && location.Y < maxY;
        }

        public override String ToString()
        {
            return "Room at " + Location + " Width: " + width + " Height:" + height;
        }
    }
}
