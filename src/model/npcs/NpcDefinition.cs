/*
 * Extends Definition with the fixed numbers an NPC reads: hitpoints, contact and shot power, score
 * points, speed, shooting mode and range, and the lowest level it may appear on.
 */
using HauntedHouse.display;

namespace HauntedHouse.model.npcs
{
	internal class NpcDefinition : Definition
	{
		public NpcDefinition(int id, LocalizedString name, Sprite sprite, int hitpoints, int power, int points, int speed, int shootSetting, int shootingRange, int minimumLevel) : base(id, name, sprite)
		{
			this.hitpoints = hitpoints;
			this.power = power;
			this.points = points;
			this.speed = speed;
			this.shootSetting = shootSetting;
			this.shootingRange = shootingRange;
			this.minimumLevel = minimumLevel;
		}
		
		private readonly int hitpoints;
		private readonly int power;
		private readonly int points;
		private readonly int speed;
		/// <summary>
		/// 0 never shoots, 2 shoots without stopping, and any other value stops the NPC after each
		/// shot, as Npc.update applies it.
		/// </summary>
		private readonly int shootSetting;
		private readonly int shootingRange;
		/// <summary>
		/// -1, or any value not above the level number, lets DefaultLevelGenerator place this NPC.
		/// </summary>
		private readonly int minimumLevel;
		public int Hitpoints { get { return hitpoints; } }
		public int Power { get { return power; } }
		/// <summary>
		/// Added to the score when a player's shot defeats this NPC. A value of 1 selects the
		/// singular message.
		/// </summary>
		public int Points { get { return points; } }
		public int Speed { get { return speed; } }
		public int ShootSetting { get { return shootSetting; } }
		public int ShootingRange { get { return shootingRange; } }
		public int MinimumLevel { get { return minimumLevel; } }
	}
}
