/*
 * A ground item that, when a player collects it, runs the base collection step, adds its stored
 * amount to the player's ammo and adds 5 points to the score.
 */
namespace HauntedHouse.model.items
{
	class AmmoPack : GroundItem
    {
        private readonly int amount;

        /// <summary>
        /// Passes 0 to the GroundItem constructor and keeps the amount to add on collection.
        /// </summary>
        public AmmoPack(GameInstance instance, int amount) : base(instance, 0)
        {
            this.amount = amount;
        }

        override protected void collected(player.Player player)
        {
            base.collected(player);
            player.Ammo += amount;
            player.Score += 5;
        }

        override
        public string ToString()
        {
            return this.amount + " " + Resources.Strings.Ammo;
        }
    }
}
