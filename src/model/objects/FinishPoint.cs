/*
 * Ends the game as a win when the player touches it. If keys remain and the level's TotalKeys is
 * not -1, it only tells the player that more keys are needed.
 */
using System.Media;

using HauntedHouse.model.player;

namespace HauntedHouse.model.objects
{
	internal class FinishPoint : GameObject
	{
		public FinishPoint(GameInstance instance, GameObjectDefinition definition) : base(instance, definition)
		{
		}
		
		public override void collision(Entity other)
		{
			if (other is Player) {
				Player player = (Player) other;
				if (Instance.CurrentLevel.keysRemaining() != 0 && Instance.CurrentLevel.TotalKeys != -1) {
					player.message(HauntedHouse.Resources.Strings.NeedMoreKeys);
					return;
				}
				player.Instance.endGame(GameInstance.RESULT_WIN);
			}
		}
	}
}
