using HauntedHouse.model.player;

namespace HauntedHouse.model.items
{
	/// <summary>
	/// An item lying on the level, collected once when the player touches it.
	/// </summary>
	abstract class GroundItem : Entity
	{
		public GroundItem(GameInstance instance, int itemId) : base(instance, instance.ConfigLoader.getItemDefinition(itemId))
		{
		}

		public override void collision(Entity other)
		{
			if (other is Player && !Expired)
			{
				collected((Player)other);
			}
		}

		/// <summary>
		/// Removes the item and tells the player what was collected.
		/// </summary>
		protected virtual void collected(Player player)
		{
			Expired = true;
			player.message(Resources.Strings.YouCollected.Replace("%item%", ToString()), ColorChange.COLOR_GREEN);
		}

		public override string ToString()
		{
			return Definition.Name.ToString();
		}
	}
}
