/*
 * Item definition that adds nothing beyond Definition's id, name and sprite.
 */
using HauntedHouse.display;

namespace HauntedHouse.model.items
{
	internal class ItemDefinition : Definition
	{
		public ItemDefinition(int id, LocalizedString name, Sprite sprite) : base(id, name, sprite)
		{
		}
	}
}
