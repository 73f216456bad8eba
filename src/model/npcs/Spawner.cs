namespace HauntedHouse.model.npcs
{
	/// <summary>
	/// An Npc that stands still and, while it lives, lets out Npcs of another definition beside
	/// itself, up to a maximum.
	/// </summary>
	internal class Spawner<T> : Npc where T : NpcDefinition
	{
		private readonly T spawnDefinition;
		private readonly int maximum;
		private int spawned;

		public Spawner(GameInstance instance, int npcId, T spawnDefinition, int maximum) : base(instance, npcId)
		{
			this.spawnDefinition = spawnDefinition;
			this.maximum = maximum;
		}

		public override void update(int type)
		{
			base.update(type);
			// About one try in 40 pre-process updates, so every two seconds on average.
			if (type == UPDATE_PRE_PROCESS && !Expired && spawned < maximum && Instance.CurrentLevel.Random.Next(0, 40) == 0)
			{
				Npc npc = new Npc(Instance, spawnDefinition);
				npc.MovementSetting = MovementSettings.Random;
				npc.AvoidOverlapping = true;
				npc.MovementBounds = MovementBounds;
				// One step past this spawner's sprite in a random direction.
				Direction direction = Direction.randomDirection(Instance.CurrentLevel.Random);
				char[,] sprite = getCurrentTextSprite();
				char[,] spawnSprite = spawnDefinition.Sprite.TextSprites[0];
				Location location = new Location(Location);
				location.X += direction.DeltaX > 0 ? sprite.GetLength(0) : direction.DeltaX * spawnSprite.GetLength(0);
				location.Y += direction.DeltaY > 0 ? sprite.GetLength(1) : direction.DeltaY * spawnSprite.GetLength(1);
				npc.teleport(location);
				if (Instance.CurrentLevel.isEmpty(location, npc) && Instance.CurrentLevel.getEntitiesAt(location, true).Count == 0)
				{
					Instance.CurrentLevel.addEntity(npc);
					spawned++;
				}
			}
		}
	}
}
