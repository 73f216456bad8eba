/*
 * Base for entities that move one grid step at a time from a queue of requested directions. walk
 * only queues a direction. Each process-phase update advances a timer, and once it reaches
 * getSpeed the entity takes one step, checking movement bounds, room edges and, if enabled, NPC
 * overlap first. After a move, every entity touching the new sprite area gets a collision call,
 * and this entity gets one back. Hit points are clamped at zero, which triggers onDeath, and are
 * capped by getMaximumHitpoints unless it returns -1.
 */
using HauntedHouse.structures;

namespace HauntedHouse.model {
     abstract class MobileEntity : Entity {
        private readonly SolrorelQueue<int> walkingQueue;
        private int hitpoints;
        private bool moving;
        private Direction lastDirection = Direction.NORTH;
        private int walkTimer;

        public bool Moving { get => moving;}
        public int Hitpoints { get => hitpoints; set => hitpoints = value; }
        public Direction LastDirection { get => lastDirection; set => lastDirection = value; }
        public Location[] MovementBounds { get; set; }
        public bool AvoidOverlapping { get; set; }

        public MobileEntity(GameInstance instance, Definition definition) : base(instance, definition) {
            walkingQueue = new SolrorelQueue<int>();
        }

        public void walk(Direction direction) {
            walkingQueue.Enqueue(direction.getIndex());
        }

        public override void update(int type) {
            base.update(type);
            if (type == UPDATE_PROCESS) {
                walkTimer++;
                // The timer also counts while the queue is empty, so the first step after idling
                // happens on the very next process update.
                if (walkingQueue.Count != 0 && walkTimer >= getSpeed()) {
                    walkTimer = 0;
                    move(Direction.getDirection(walkingQueue.Dequeue()));
                }
            }
        }

        private void move(Direction direction) {
            // Cleared first so Moving reads false whenever this step is blocked.
            moving = false;
            Location nextLocation = new Location(Location);
            nextLocation.applyDelta(direction);
            if (MovementBounds != null && !Location.isInBounds(nextLocation, MovementBounds)) {
                return;
            }
            if (Instance.CurrentLevel.canMove(this, Location, direction)) {
                if (AvoidOverlapping) {
                    // Only the single cell that the entity's origin moves to is checked against
                    // NPC sprites.
                    foreach (Entity entity in Instance.CurrentLevel.getEntitiesAt(nextLocation, true)) {
                        if (entity is npcs.Npc) {
                            return;
                        }
                    }
                }
                moving = true;
                Location.applyDelta(direction);
                lastDirection = direction;
                checkForCollisions();
            }
        }

        private void checkForCollisions() {
            // Scans every cell of the sprite's bounding box, blank ones included. An entity
            // covering several of those cells is told of the collision once per cell.
            for (int x = 0; x < getCurrentTextSprite().GetLength(0); x++) {
                for (int y = 0; y < getCurrentTextSprite().GetLength(1); y++) {
                    int xToCheck = Location.X;
                    int yToCheck = Location.Y;
                    xToCheck += x;
                    yToCheck += y;
                    SolrorelList<Entity> entitiesAtLocation = Instance.CurrentLevel.getEntitiesAt(new Location(xToCheck, yToCheck), true);
                    foreach (Entity entity in entitiesAtLocation) {
                        if (entity == this || entity.Expired) {
                            continue;
                        }
                        entity.collision(this);
                        collision(entity);
                    }
                }
            }
        }

        public virtual void hitpointsDelta(int amount) {
            Hitpoints += amount;
            if (Hitpoints <= 0) {
                Hitpoints = 0;
                onDeath();
            }
            // Example with a cap of 100: 90 hit points plus 25 gives 115, which is cut back to
            // 100.
            if (getMaximumHitpoints() != -1 && Hitpoints > getMaximumHitpoints()) {
                Hitpoints = getMaximumHitpoints();
            }
        }

        protected virtual void onDeath() {
            Expired = true;
        }

        public void damage(int amount) {
            hitpointsDelta(-amount);
        }

        protected virtual int getSpeed() {
            return 1;
        }

        public void stopMoving() {
            walkingQueue.Clear();
        }

        public virtual int getMaximumHitpoints() {
            return -1;
        }
    }
}
