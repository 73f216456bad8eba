/*
 * Builds each level as one large main room that holds smaller rooms, enemies, spawners, items and
 * one finish point. Every sixth level is instead a boss level: a boss and several spawners are
 * placed inside the main room, with no inner rooms. On ordinary levels, each room's position is
 * retried at random until it fits, and if a room still fails after 10,000 tries the whole level is
 * generated again. After placement, every entity whose spot isEmpty reports as taken is marked
 * expired, and the total key count is read from the level.
 */
using System;
using System.Collections.Generic;
using HauntedHouse.model.items;
using HauntedHouse.model.npcs;
using HauntedHouse.model.objects;

namespace HauntedHouse.model.level {
	class DefaultLevelGenerator : AbstractLevelGenerator {
		public DefaultLevelGenerator(GameInstance instance) : base(instance) {
		}
		
		/// <summary>
		/// Ids of the NPC definitions that ordinary rooms draw enemies from. An entry is redrawn
		/// while its minimum level is above the level number.
		/// </summary>
		public static readonly int[] ENEMIES = new int[] { 0, 2, 3, 4, 5 };
		
		public override Level generate(GameInstance instance, int levelCount) {
			Level level = new Level(this, levelCount);
			// Only the first level gets the colour-change message.
			if (levelCount == 1) {
				level.levelMessages = new object[][] {
					new object[] { Resources.Strings.ChangeColorMessage, null, ConsoleColor.Green },
				};
			}
			// Size grows by 5 every two levels: level 1 gives 20, levels 2 and 3 give 25, and
			// level 6 gives 35.
			int size = 20 + (5 * (levelCount / 2));
			// Next(0, 11) adds 0 to 10. With size 20, left falls between -30 and -20 and width
			// between 40 and 50, so right lands between 10 and 30, roughly centred on the origin.
			int left = -size - Rand.Next(0, 11);
			int top = -size - Rand.Next(0, 11);
			int width = (size * 2) + Rand.Next(0, 11);
			int height = (size * 2) + Rand.Next(0, 11);
			int right = left + width;
			int bottom = top + height;
			Room main = new Room(new Location(left, top), width, height);
			level.addRoom(main);
			// Master bounds lie one cell in from each corner of the main room.
			level.MasterBounds = new Location[] {
				new Location(left + 1, top + 1),
				new Location(right - 1, bottom - 1)
			};
			/*
			 *
			 * Handle boss levels.
			 *
			 */
			if (levelCount % 6 == 0) {
				// Adding 15 before halving puts the boss about 7 cells right of the main room's
				// centre.
				Location loc = new Location((left + right + 15) / 2, (top + bottom) / 2);
				
				Npc npc = new Npc(instance, 6);
				npc.IsBoss = true;
				npc.teleport(loc);
				npc.MovementSetting = Npc.MovementSettings.Random;
				level.addEntity(npc);
				
				level.BossMessage = Resources.Strings.WatchOutForLasers;
				
				level.levelMessages = new object[][] {
					new object[] { Resources.Strings.GoodLuck, null, ConsoleColor.DarkRed },
				};
				// Spawners stay one cell in from the top-left corner and two cells in from the
				// bottom-right corner.
				Location[] randomBounds = new Location[] {
					new Location(left+1, top+1),
					new Location(right-2, bottom-2)
				};
				// Three to six spawners, because the upper bound of Next is exclusive.
				int count = Rand.Next(3, 7);
				for (int i = 0; i < count; i++) {
					Location l = Location.randomLocation(Rand, randomBounds);
					int spawnedNpcId = 0;
					// One spawner in four uses NPC definition 5 instead of 0.
					if (Rand.Next(0,  4) == 0) {
						spawnedNpcId = 5;
					}
					// The last argument is drawn from 5 to 9.
					Npc spawner = new Spawner<NpcDefinition>(instance, 7, instance.ConfigLoader.getNpcDefinition(spawnedNpcId), Rand.Next(5,  10));
					spawner.teleport(l);
					level.addEntity(spawner);
				}
				
				return level;
			}
			
			/*
			 *
			 * Handle spawning an entrance door.
			 *
			 */
			bool doorSpawned = false;
			// Spawners on ordinary levels are capped at the level number, so level 2 allows at
			// most two.
			int keyCount = levelCount;
			int spawnerCount = 0;
			List<Room> spawnable = new List<Room>();
			// Size 20 tries 6 rooms, and size 25 tries 8.
			int numberOfRooms = size / 3;
			for (int i = 0; i < numberOfRooms; i++) {
				int roomLeft = Rand.Next(left + 2, right - 2);
				int roomTop = Rand.Next(top + 2, bottom - 2);
				int roomWidth = Rand.Next(7, 25);
				int roomHeight = Rand.Next(7, 25);
				int attempts = 0;
				// The spot is redrawn while any corner or the centre lies in more than one room,
				// while the room runs past two cells inside the main room's right or bottom edge,
				// or while getRoomsInBounds finds any room within its corners.
				while (level.getRoomsForPoint(new Location(roomLeft, roomTop)).Count > 1 ||
				       level.getRoomsForPoint(new Location(roomLeft + roomWidth, roomTop + roomHeight)).Count > 1 ||
				       level.getRoomsForPoint(new Location(roomLeft + roomWidth, roomTop)).Count > 1 ||
				       level.getRoomsForPoint(new Location(roomLeft, roomTop + roomHeight)).Count > 1 ||
				       level.getRoomsForPoint(new Location(roomLeft + roomWidth / 2, roomTop + roomHeight / 2)).Count > 1 ||
				       roomLeft + roomWidth > right - 2 ||
				       roomTop + roomHeight > bottom - 2 ||
				       level.getRoomsInBounds(new Location[] { new Location(roomLeft, roomTop), new Location(roomLeft + roomWidth, roomTop + roomHeight)}).Count > 0) {
					// The rooms placed so far can leave no place for this one: the level starts over.
					if (++attempts > 10000) {
						// The retry keeps drawing from the same Rand and discards the partly built
						// level.
						return generate(instance, levelCount);
					}
					roomLeft = Rand.Next(left + 2, right - 2);
					roomTop = Rand.Next(top + 2, bottom - 2);
					// Retries draw sizes from 6 rather than 7, so later attempts can yield smaller
					// rooms.
					roomWidth = Rand.Next(6, 25);
					roomHeight = Rand.Next(6, 25);
				}

				bool keySpawned = false;
				Room room = new Room(new Location(roomLeft, roomTop), roomWidth, roomHeight);
				
				//Add doors to room
				int doorCount = Rand.Next(1, 5);
				for (int d = 0; d < doorCount; d++) {
					int index = Direction.randomNonDiagonalDirection(Rand).getIndex();
					while (room.getDoor(index) != null) {
						index = Direction.randomNonDiagonalDirection(Rand).getIndex();
					}
					// East and west doors are measured against the height, and all other sides
					// against the width.
					int side = roomWidth;
					if (index == Direction.EAST_INDEX || index == Direction.WEST_INDEX) {
						side = roomHeight;
					}
					side = side / 3;
					if (side < 2) {
						side = 2;
					}
					// The size is drawn below a third of the wall, with a minimum of 1: a 12-wide
					// wall gives side 4 and sizes 1 to 3, and any wall under 9 gives size 1.
					int doorSize = Rand.Next(1, side); //door size depends on size of wall
					
					Door door = new Door(index, doorSize);
					room.addDoor(door);
				}
				
				level.addRoom(room);
				
				//Add stuff to room
				Location[] roomBounds = new Location[] {
					new Location(roomLeft + 1, roomTop + 1),
					new Location(roomLeft + roomWidth - 2, roomTop + roomHeight - 2)
				};
				
				// Zero to four enemies per room.
				int objectCount = Rand.Next(0, 5);
				bool spawnedSpawner = false;
				for (int j = 0; j < objectCount; j++) {
					Location loc = Location.randomLocation(Rand, roomBounds);
					int enemy = ENEMIES[Rand.Next(0, ENEMIES.Length)];
					
					// A minimum level of -1 means no restriction.
					while (instance.ConfigLoader.getNpcDefinition(enemy).MinimumLevel != -1 && instance.ConfigLoader.getNpcDefinition(enemy).MinimumLevel > levelCount) {
						enemy = ENEMIES[Rand.Next(0, ENEMIES.Length)];
					}
					
					Npc npc = null;
					// From level 2 on, each enemy has a one-in-five chance to become a spawner of
					// that enemy. Each room gets at most one spawner, and each level at most
					// keyCount.
					if (levelCount > 1 && !spawnedSpawner && spawnerCount < keyCount && Rand.Next(0, 5) == 0) {
						npc = new Spawner<NpcDefinition>(instance, 7, instance.ConfigLoader.getNpcDefinition(enemy), Rand.Next(1, 10));
						spawnedSpawner = true;
						spawnerCount++;
					} else {
						npc = new Npc(instance, enemy);
						npc.MovementSetting = Npc.MovementSettings.Random;						
					}
					npc.teleport(loc);
					npc.AvoidOverlapping = true;
					
					GroundItem drop = null;
					// Half of the enemies carry a drop. While the room has no key, a key comes up
					// half the time and ammo and healing a quarter each; once a key exists, ammo
					// and healing split evenly.
					if (Rand.Next(0, 2) == 1) {
						if (!keySpawned && Rand.Next(0, 2) == 1) {
							drop = new Key(instance);
						} else if (Rand.Next(0, 2) == 0) {
							drop = new AmmoPack(instance, Rand.Next(10,  100));
						} else {
							drop = new HealingPack(instance, Rand.Next(2,  10));
						}
						npc.Drops.Add(drop);
					}
					
					// Key carriers always stay in their room, and other enemies do so half the
					// time.
					if (drop is Key || Rand.Next(0, 2) == 0) {
						npc.MovementBounds = roomBounds;
					}
					
					// An enemy on a taken spot is skipped. keySpawned is set only when a key
					// carrier is actually added, so a rejected carrier leaves the key free for a
					// later one.
					if (level.isEmpty(loc, npc)) {
						if (drop is Key) {
							keySpawned = true;
						}
						level.addEntity(npc);
					}
				}
				
				// Half of the rooms also get one loose item, picked with the same odds as enemy
				// drops.
				if (Rand.Next(0, 2) == 1) {
					int quantity = Rand.Next(0, 3);
					GroundItem drop = null;
					if (!keySpawned && Rand.Next(0, 2) == 1) {
						drop = new Key(instance);
					} else if (Rand.Next(0, 2) == 0) {
						drop = new AmmoPack(instance, Rand.Next(10,  100));
					} else {
						drop = new HealingPack(instance, Rand.Next(2,  10));
					}
					Location l = Location.randomLocation(Rand, roomBounds);
					drop.teleport(l);
					if (level.isEmpty(l, drop)) {
						level.addEntity(drop);
						if (drop is Key) {
							keySpawned = true;
						}
					}
				}
				
				// Until the finish is placed, each room has a one-in-ten chance to hold it, and
				// the last room always gets it. That room is coloured green.
				if (!doorSpawned) {
					if (Rand.Next(0, 10) == 0 || i == numberOfRooms - 1) {
						FinishPoint o = new FinishPoint(instance, instance.ConfigLoader.getObjectDefinition(0));
						
						Location loc = Location.randomLocation(Rand, roomBounds);
						o.teleport(loc);
						
						level.addEntity(o);
						doorSpawned = true;
						room.InsideColor = ColorChange.COLOR_DARKGREEN;
						room.BorderColor = ColorChange.COLOR_GREEN;
					}
				}
			}
			
			// Runs after all rooms are placed, so later entities can make earlier ones expire.
			foreach (Entity entity in level.getEntities()) {
				if (!level.isEmpty(entity.Location, entity)) {
					entity.Expired = true;
				}
			}
			
			// TotalKeys is read only after the expiry pass above.
			level.TotalKeys = level.keysRemaining();
			return level;
		}
		
		public override String ToString() {
			return "LevelGenerator";
		}
	}
}
