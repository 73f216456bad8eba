/*
 * Turns an NPC definition into a live entity. Hitpoints start at the definition's value, and
 * touching the player deals the definition's power. Each pre-process update may fire a shot at a
 * nearby player and then moves the NPC according to its movement setting. On death, the NPC's
 * queued drops are placed where it fell, and a boss dying on a boss level also leaves a finish
 * point there.
 */
using System;
using System.Collections.Generic;
using System.Media;
using HauntedHouse.model.items;
using HauntedHouse.model.level;
using HauntedHouse.model.objects;
using HauntedHouse.model.player;

namespace HauntedHouse.model.npcs
{
	internal class Npc : MobileEntity
	{
		/// <summary>
		/// Items carried by this NPC. They enter the level only in onDeath, at the death location.
		/// </summary>
		public readonly List<GroundItem> Drops = new List<GroundItem>();
		private readonly NpcDefinition definition;
		public NpcDefinition Definition { get { return definition; } }
		
		public Npc(GameInstance instance, int npcId) : this(instance, instance.ConfigLoader.getNpcDefinition(npcId)) { }
		public Npc(GameInstance instance, NpcDefinition definition) : base(instance, definition)
		{
			this.definition = definition;
			Hitpoints = definition.Hitpoints;
			MovementSetting = MovementSettings.Default;
		}
		
		public MovementSettings MovementSetting { get; set; }
		public bool IsBoss { get; set; }
		
		/// <summary>
		/// Handle collisions with Npcs.
		/// </summary>
		public override void collision(Entity other)
		{
			// NPCs with zero power never hurt the player on contact.
			if (other is Player && Definition.Power != 0)
			{
				Player player = (Player)other;
				player.damage(Definition.Power);
				SystemSounds.Beep.Play();
				// The %name% and %damage% placeholders in the resource message are filled from the
				// definition.
				String message = HauntedHouse.Resources.Strings.DamageMessage.Replace("%name%", Definition.Name.ToString()).Replace("%damage%", "" + Definition.Power);
				player.message(message, ColorChange.COLOR_RED);
			}
		}
		
		public override void update(int type)
		{
			base.update(type);
			Level level = Instance.CurrentLevel;
			// All decisions happen in the pre-process phase, and other phases run only the base
			// update.
			if (type == UPDATE_PRE_PROCESS) {
				if (Definition.ShootSetting != 0)
				{
					// About one pre-process update in fifteen considers shooting, and only when
					// the player is closer than ShootingRange.
					if (level.Random.Next(0, 15) == 0)
					{
						if (Location.getDistance(Location, Instance.Player.Location) < Definition.ShootingRange)
						{
							// The shot starts at the middle of the text sprite: half its first
							// dimension is added to X and half its second to Y.
							Location l = new Location(Location);
							l.X += getCurrentTextSprite().GetLength(0) / 2;
							l.Y += getCurrentTextSprite().GetLength(1) / 2;
							Direction d = Direction.getDirection(l, Instance.Player.Location);
							if (d != null)
							{
								Npc shot = new Shot(Instance, Instance.ConfigLoader.getNpcDefinition(1), l, d, this, Definition.Power);
								Instance.CurrentLevel.addEntity(shot);
								// ShootSetting 2 keeps moving while firing, and any other non-zero
								// setting stops the NPC after a shot.
								if (Definition.ShootSetting != 2)
								{
									stopMoving();
								}
							}
						}
					}
				}

				if (MovementSetting == MovementSettings.Random)
				{
					// A 10% chance per update starts a burst. The loop continues with 75% odds, so
					// a burst averages three walk calls. Each step has a 25% chance to turn to a
					// new direction other than the reverse of the current one.
					if (level.Random.Next(0, 100) < 10)
					{
						Direction d = Direction.randomDirection(level.Random);
						while (level.Random.Next(0, 100) < 75)
						{
							if (level.Random.Next(0, 100) < 25)
							{
								Direction newDirection = Direction.randomDirection(level.Random);
								while (newDirection.getIndex() == Direction.getInverseDirection(d.getIndex()))
								{
									newDirection = Direction.randomDirection(level.Random);
								}
								d = newDirection;
							}
							walk(d);
						}
					}
				}
				else if (MovementSetting == MovementSettings.OneDirection)
				{
					// Keeps walking in the last direction, which is how shots travel.
					walk(LastDirection);
				}
			}
		}
		protected override int getSpeed()
		{
			return Definition.Speed;
		}

		protected override void onDeath()
		{
			base.onDeath();
			foreach (GroundItem item in Drops)
			{
				item.teleport(Location);
				Instance.CurrentLevel.addEntity(item);
			}
			// Both checks are needed, because spawners and other NPCs on a boss level keep IsBoss
			// false.
			if (Instance.CurrentLevel.isBossLevel() && IsBoss)
			{
				FinishPoint finish = new FinishPoint(Instance, Instance.ConfigLoader.getObjectDefinition(0));
				finish.teleport(Location);
				Instance.CurrentLevel.addEntity(finish);
			}
		}

		public enum MovementSettings
		{
			Default, Random, OneDirection
		}
		
		public override int getMaximumHitpoints()
		{
			return Definition.Hitpoints;
		}
	}
}
