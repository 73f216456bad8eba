namespace HauntedHouse.model
{
    /// <summary>
    /// Anything that stands on a level: it has a definition, a location, and is updated every tick
    /// until it expires.
    /// </summary>
    abstract class Entity : Teleportable, Updatable
    {
        /// <summary>
        /// Level.tick gives every live entity a pre-process update, then a process update.
        /// </summary>
        public static readonly int UPDATE_PRE_PROCESS = 0;
        public static readonly int UPDATE_PROCESS = 1;

        readonly GameInstance instance;
        public GameInstance Instance
        {
            get
            {
                return instance;
            }
        }

        readonly Definition definition;
        public Definition Definition
        {
            get
            {
                return definition;
            }
        }

        Location location = new Location(0, 0);
        public Location Location
        {
            get
            {
                return location;
            }
        }

        /// <summary>
        /// An expired entity is removed from its level on the next tick.
        /// </summary>
        public bool Expired { get; set; }

        public Entity(GameInstance instance, Definition definition)
        {
            this.instance = instance;
            this.definition = definition;
        }

        public virtual void update(int type)
        {
        }

        /// <summary>
        /// Called when another entity moves onto this one.
        /// </summary>
        public virtual void collision(Entity other)
        {
        }

        /// <summary>
        /// Moves this entity to a copy of the location, so it never shares another's location.
        /// </summary>
        public void teleport(Location location)
        {
            this.location = new Location(location);
        }

        /// <summary>
        /// Returns the sprite frame this entity is drawn with, read as sprite[x, y].
        /// </summary>
        public char[,] getCurrentTextSprite()
        {
            return definition.Sprite.getTextSprite(this);
        }
    }
}
