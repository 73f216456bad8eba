/*
 * Provides fallback definitions for objects, items and NPCs, each named Unknown, with id -1 and
 * the default sprite.
 */
using HauntedHouse.display;
using HauntedHouse.model;
using HauntedHouse.model.items;
using HauntedHouse.model.npcs;
using HauntedHouse.model.objects;

namespace HauntedHouse.config
{
	internal class ConfigurationDefaults
	{
		public ConfigurationDefaults()
		{
		}
		
		public static readonly GameObjectDefinition DEFAULT_OBJECT_DEFINITION = new GameObjectDefinition(-1, new LocalizedString("Unknown"), Sprite.DEFAULT_SPRITE);
		public static readonly ItemDefinition DEFAULT_ITEM_DEFINITION = new ItemDefinition(-1, new LocalizedString("Unknown"), Sprite.DEFAULT_SPRITE);
		/// <summary>
		/// The arguments follow NpcDefinition's order: zero hitpoints, power and points, speed 100,
		/// shoot setting zero, range zero and minimum level zero.
		/// </summary>
		public static readonly NpcDefinition DEFAULT_NPC_DEFINITION = new NpcDefinition(-1, new LocalizedString("Unknown"), Sprite.DEFAULT_SPRITE, 0, 0, 0, 100, 0, 0, 0);
	}
}
