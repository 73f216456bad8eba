/*
 * Object definition carrying only Definition's id, name and sprite.
 */
using HauntedHouse.display;

namespace HauntedHouse.model.objects
{
	internal class GameObjectDefinition : Definition
	{
		public GameObjectDefinition(int id, LocalizedString name, Sprite sprite) : base(id, name, sprite)
		{
		}
	}
}
