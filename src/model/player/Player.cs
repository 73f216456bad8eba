/*
 * The player-controlled entity starts with 100 hit points, capped at 100, and with 100 ammo.
 * Messages expire after five seconds, and the shot cooldown counts down in the pre-process phase
 * of each update. Shooting spends ammo and queues a shot entity in the current level. If the last
 * shot empties the ammo and the level has no ammo pack, a new pack is placed at a random free
 * spot. Death ends the game as a loss instead of marking the player expired.
 */
using HauntedHouse.model.items;
using HauntedHouse.model.npcs;
using System;

namespace HauntedHouse.model.player {
     class Player : MobileEntity {
        private string currentMessage;
        private byte currentMessageColor;
        private long messageTimestamp;
        private int ammo = 100;
        private int shootDelay;
        private int shootTimer;

        public int Ammo { get => ammo; set => ammo = value; }
        public int Keys { get; set; }
        public string CurrentMessage { get => currentMessage; }
        public byte CurrentMessageColor { get => currentMessageColor; }
        public int Score { get; set; }
        public int ShootDelay { get => shootDelay; set => shootDelay = value; }

        public Player(GameInstance instance) : base(instance, new PlayerDefinition()) {
            Hitpoints = 100;
        }

        public override void update(int type) {
            base.update(type);
            if (type == UPDATE_PRE_PROCESS) {
                if (currentMessage != null && Time.Instance.currentTimeMillis() - messageTimestamp >= 5000) {
                    currentMessage = null;
                }
                if (shootTimer > 0) {
                    // Example: with ShootDelay 4, four pre-process updates must pass after a shot
                    // before shoot works again.
                    shootTimer--;
                }
            }
        }

        public override void collision(Entity other) {
            
        }

        protected override void onDeath() {
            Instance.endGame(GameInstance.RESULT_LOSE);
        }

        public void shoot() {
            if (shootTimer > 0) {
                return;
            }
            if (ammo > 0) {
                ammo--;
                // The shot starts at the player's location and travels in the last direction the
                // player moved.
                Npc shot = new Shot(Instance, Instance.ConfigLoader.getNpcDefinition(1), Location, LastDirection, this, 1);
                Instance.CurrentLevel.addEntity(shot);
                shootTimer = shootDelay;

                if (ammo == 0) {
                    bool foundAmmoPack = false;

                    // Only the level's current entity list is searched, not entities queued by
                    // addEntity.
                    foreach (Entity entity in Instance.CurrentLevel.getEntities()) {
                        if (entity is AmmoPack) {
                            foundAmmoPack = true;
                            break;
                        }
                    }
                    if (!foundAmmoPack && Instance.CurrentLevel.MasterBounds != null) {
                        Location randomLocation = Location.randomLocation(Instance.CurrentLevel.Random, Instance.CurrentLevel.MasterBounds);
                        // Next's upper bound is exclusive, so the pack holds 10 to 99 ammo.
                        AmmoPack ammoPack = new AmmoPack(Instance, Instance.CurrentLevel.Random.Next(10, 100));

                        // Keeps drawing random locations until the pack's sprite box touches no
                        // room edge.
                        while (!Instance.CurrentLevel.isEmpty(randomLocation, ammoPack)) {
                            randomLocation = Location.randomLocation(Instance.CurrentLevel.Random, Instance.CurrentLevel.MasterBounds);
                        }
                        ammoPack.teleport(randomLocation);

                        Instance.CurrentLevel.addEntity(ammoPack);
                    }
                }
            }
        }

        public void message(string s) {
            message(s, 0x0);
        }

        public void message(string s, byte color) {
            currentMessage = s;
            currentMessageColor = color;
            messageTimestamp = Time.Instance.currentTimeMillis();
        }

        public override int getMaximumHitpoints() {
            return 100;
        }
    }
}
