/*
 * Holds a level's rooms and entities and drives entity updates. tick runs at most once per 50 ms.
 * It makes a pre-process pass, then a process pass that also collects expired entities, then
 * removes those entities and admits the ones queued by addEntity, so the entity list is never
 * changed while it is being iterated. Movement and lookup queries treat each entity as the
 * bounding box of its current text sprite, offset from its location. Room edges block movement,
 * and blank sprite cells do not count as occupied.
 */
using HauntedHouse.model.npcs;
using HauntedHouse.model.player;
using HauntedHouse.structures;
using System;
using System.Collections.Generic;

namespace HauntedHouse.model.level {
     class Level {
        private readonly SolrorelList<Room> rooms = new SolrorelList<Room>();
        private readonly SolrorelList<Entity> entities = new SolrorelList<Entity>();
        /// <summary>
        /// Entities passed to addEntity wait here until the end of the next tick that runs, so
        /// their first update comes on the tick after that.
        /// </summary>
        private readonly SolrorelList<Entity> entitiesToAdd = new SolrorelList<Entity>();

        private readonly Random random = new Random();
        private Location spawnPoint = new Location(0, 0);

        /// <summary>
        /// Can be set only once, through its setter; Player uses it to place ammo packs.
        /// </summary>
        private Location[] masterBounds;

        private long lastTick;

        private readonly LevelProvider provider;
        private readonly int levelNumber;

        public Random Random { get => random; }
        public Location SpawnPoint { get => spawnPoint; set => spawnPoint = value; }

        public Location[] MasterBounds {
            get => masterBounds;
            set {
                if (masterBounds != null) {
                    throw new ArgumentException("Master bounds already set.");
                }
                masterBounds = value;
            }
        }

        /// <summary>
        /// -1 marks "not yet set"; the setter throws once any other value has been stored.
        /// </summary>
        private int totalKeys = -1;

        public int TotalKeys {
            get => totalKeys;
            set {
                if (totalKeys != -1) {
                    throw new ArgumentException("Total keys has already been set.");
                }
                totalKeys = value;
            }
        }

        public string BossMessage { get; set; }
        public LevelProvider Provider { get => provider; }
        public int LevelNumber { get => levelNumber; }
        public object[][] levelMessages { get; set; }

        public Level(LevelProvider provider, int levelNumber) {
            this.provider = provider;
            this.levelNumber = levelNumber;
        }

        public SolrorelList<Room> getRooms() {
            return rooms;
        }

        public SolrorelList<Entity> getEntities() {
            return entities;
        }

        public void addRoom(Room room) {
            rooms.Add(room);
        }

        public void addEntity(Entity entity) {
            entitiesToAdd.Add(entity);
        }

        public bool canMove(Entity entity, Location location, Direction direction) {
            Location newLocation = new Location(location);
            newLocation.applyDelta(direction);

            return isEmpty(newLocation, entity);
        }

        /// <summary>
        /// True only if no cell of the entity's sprite box, with its origin placed at location,
        /// lies on any room's edge. Blank sprite cells are checked too.
        /// </summary>
        public bool isEmpty(Location location, Entity entity) {
            foreach(Room room in rooms) {
                for (int x = 0; x < entity.getCurrentTextSprite().GetLength(0); x++) {
                    for (int y = 0; y < entity.getCurrentTextSprite().GetLength(1); y++) {
                        int xToCheck = location.X;
                        int yToCheck = location.Y;
                        xToCheck += x;
                        yToCheck += y;
                        if (room.isOnEdge(new Location(xToCheck, yToCheck))) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public void tick() {
            // lastTick is stamped after the passes finish, so the 50 ms is counted from the end of
            // the previous tick.
            if (Time.Instance.currentTimeMillis() - lastTick >= 50) {
                foreach (Entity entity in entities) {
                    if (entity.Expired) {
                        continue;
                    }
                    // An entity that expires during this pass is skipped in the process pass and
                    // removed below.
                    entity.update(Entity.UPDATE_PRE_PROCESS);
                }
                {
                    List<Entity> entitiesToRemove = new List<Entity>();

                    // An entity that expires here after its own turn stays in the list until the
                    // next tick removes it.
                    foreach (Entity entity in entities) {
                        if (entity.Expired) {
                            entitiesToRemove.Add(entity);
                            continue;
                        }
                        entity.update(Entity.UPDATE_PROCESS);
                    }
                    foreach (Entity toRemove in entitiesToRemove) {
                        entities.Remove(toRemove);
                    }
                    foreach (Entity toAdd in entitiesToAdd) {
                        entities.Add(toAdd);
                    }
                    entitiesToAdd.Clear();

                    lastTick = Time.Instance.currentTimeMillis();
                }
            }
        }

        /// <summary>
        /// With spriteBased, an entity matches when location falls inside its sprite box on a
        /// non-space character. For example, an entity at (10,5) queried at (12,6) matches if its
        /// sprite[2,1] is not a space. Otherwise only exact location equality counts. Expired
        /// entities still in the list are returned too.
        /// </summary>
        public SolrorelList<Entity> getEntitiesAt(Location location, bool spriteBased) {
            SolrorelList<Entity> matchingEntities = new SolrorelList<Entity>();

            foreach (Entity entity in entities) {
                if (spriteBased) {
                    for (int x = 0; x < entity.getCurrentTextSprite().GetLength(0); x++) {
                        for (int y = 0; y < entity.getCurrentTextSprite().GetLength(1); y++) {
                            int xToCheck = entity.Location.X;
                            int yToCheck = entity.Location.Y;
                            xToCheck += x;
                            yToCheck += y;
                            // Each entity is added at most once, since only one x,y offset can
                            // equal location.
                            if (location.Equals(new Location(xToCheck, yToCheck))) {
                                if (entity.getCurrentTextSprite()[x, y] != ' ') {
                                    matchingEntities.Add(entity);
                                }
                            }
                        }
                    }
                } else if (entity.Location.Equals(location)) {
                    matchingEntities.Add(entity);
                }
            }

            return matchingEntities;
        }

        public SolrorelList<Room> getRoomsForPoint(Location location) {
            SolrorelList<Room> matchingRooms = new SolrorelList<Room>();

            foreach (Room room in rooms) {
                if (room.pointIsInRoom(location)) {
                    matchingRooms.Add(room);
                }
            }

            return matchingRooms;
        }

        public SolrorelList<Room> getRoomsInBounds(Location[] bounds) {
            SolrorelList<Room> matchingRooms = new SolrorelList<Room>();

            foreach (Room room in rooms) {
                if (room.isAtAllInBounds(bounds)) {
                    matchingRooms.Add(room);
                }
            }

            return matchingRooms;
        }

        public void debug(Player player) {
        }

        /// <summary>
        /// Counts keys that are still obtainable: loose keys plus keys in NPC drop lists. Entities
        /// queued but not yet added are included, and expired ones are skipped.
        /// </summary>
        public int keysRemaining() {
            SolrorelList<Entity> allEntities = new SolrorelList<Entity>();

            allEntities.AddRange(getEntities());
            allEntities.AddRange(entitiesToAdd);

            int currentKeys = 0;

            foreach (Entity entity in allEntities) {
                // Collected keys and dead carriers wait for the next tick to be removed.
                if (entity.Expired) {
                    continue;
                }
                if (entity is items.Key) {
                    currentKeys++;
                } else if (entity is Npc) {
                    Npc npc = (Npc)entity;

                    foreach (items.GroundItem dropped in npc.Drops) {
                        if (dropped is items.Key) {
                            currentKeys++;
                        }
                    }
                }
            }

            return currentKeys;
        }

        /// <summary>
        /// A level is a boss level exactly when BossMessage holds a value.
        /// </summary>
        public bool isBossLevel() {
            return BossMessage != null;
        }

        /// <summary>
        /// Two levels are equal when their providers compare equal and they have the same number,
        /// whatever their rooms or entities.
        /// </summary>
        public override Boolean Equals(Object other) {
            if (other is Level) {
                Level otherLevel = (Level)other;

                return Provider == otherLevel.Provider && LevelNumber == otherLevel.LevelNumber;
            }
            return false;
        }

        public override string ToString() {
            return "Level, rooms: " + rooms.Count;
        }
    }
}
