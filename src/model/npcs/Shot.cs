/*
 * A projectile NPC that flies in one direction from where it was fired. It expires once it stops
 * moving or touches anything other than its shooter. An NPC's shot that hits the player deals the
 * stored power. A player's shot that hits an NPC damages it, and if that kills it, awards the
 * NPC's points with a message.
 */
using System;
using System.Media;
using HauntedHouse.model.objects;
using HauntedHouse.model.player;

namespace HauntedHouse.model.npcs
{
	internal class Shot : Npc
	{
		/// <summary>
		/// Compared on contact, so a shot never hits the entity that fired it.
		/// </summary>
		private readonly Entity shooter;
		private readonly int power;
		
		public Shot(GameInstance instance, NpcDefinition definition, Location start, Direction direction, Entity shooter, int power) : base(instance, definition)
		{
			LastDirection = direction;
			MovementSetting = MovementSettings.OneDirection;
			teleport(start);
			this.power = power;
			this.shooter = shooter;
		}
		
		public override void update(int type)
		{
			base.update(type);
			// A shot that no longer moves is removed.
			if (type == UPDATE_PROCESS)
			{
				if (!Moving)
				{
					Expired = true;
				}
			}
		}
		
		public override void collision(Entity other)
		{
			if (other == shooter)
			{
				return;
			}
			// Any contact except with the shooter ends the shot, even when no damage follows, for
			// example when two NPC shots meet.
			Expired = true;
			if ((other is Player) && (shooter is Npc))
			{
				Npc npc = (Npc) shooter;
				Player player = (Player)other;
				player.damage(power);
				SystemSounds.Beep.Play();
				String message = HauntedHouse.Resources.Strings.DamageMessage.Replace("%name%", npc.Definition.Name.ToString()).Replace("%damage%", "" + power);
				player.message(message, ColorChange.COLOR_RED);
			}
			else if ((other is Npc) && (shooter is Player))
			{
				Npc npc = (Npc)other;
				npc.damage(power);
				if (npc.Expired)
				{
					// Destroying another shot gives no points.
					if (!(npc is Shot) && (shooter is Player))
					{
						Player player = (Player) shooter;
						String message = HauntedHouse.Resources.Strings.DefeatedMessageMultiple;
						if (npc.Definition.Points == 1)
						{
							message = HauntedHouse.Resources.Strings.DefeatedMessageSingle;
						}
						message = message.Replace("%name%", npc.Definition.Name.ToString()).Replace("%points%", "" + npc.Definition.Points);
						player.message(message, ColorChange.COLOR_GREEN);
						player.Score += npc.Definition.Points;
					}
				}
			}
		}
	}
}
