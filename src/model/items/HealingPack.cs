/*
 * A ground item with item id 2 that adds its amount to the player's hitpoints when collected, then
 * shows a healing message.
 */
namespace HauntedHouse.model.items
{
	class HealingPack : GroundItem
	{
		private readonly int amount;

		public HealingPack(GameInstance instance, int amount) : base(instance, 2)
		{
			this.amount = amount;
		}

		override protected void collected(player.Player player)
		{
			base.collected(player);
			player.hitpointsDelta(amount);
			player.message(Resources.Strings.YouHaveBeenHealed.Replace("%amount%", "" + amount), ColorChange.COLOR_GREEN);
		}
	}
}
