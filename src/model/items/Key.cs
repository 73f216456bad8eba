namespace HauntedHouse.model.items
{
	/// <summary>
	/// The exit opens once every key of the level is collected.
	/// </summary>
	class Key : GroundItem
	{
		public Key(GameInstance instance) : base(instance, 1)
		{
		}

		override protected void collected(player.Player player)
		{
			base.collected(player);
			player.Keys++;
		}

		override
		public string ToString()
		{
			return Resources.Strings.AKey;
		}
	}
}
