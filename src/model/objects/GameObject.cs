/*
 * Wraps a game object definition as an entity. The definition is either passed in directly or
 * looked up by id through the instance's configuration loader. ToString reports the type, location
 * and definition.
 */
using System;
using System.Media;

namespace HauntedHouse.model.objects
{
	internal class GameObject : Entity
	{
		private readonly GameObjectDefinition definition;
		public GameObjectDefinition Definition { get { return definition; } }

		public GameObject(GameInstance instance, GameObjectDefinition definition) : base(instance, definition)
		{
			this.definition = definition;
		}

		public GameObject(GameInstance instance, int objectId) : this(instance, instance.ConfigLoader.getObjectDefinition(objectId))
		{
		}
		
		public override String ToString()
		{
			return GetType().Name + " at " + Location.ToString() + " (Definition: + " + definition + ")";
		}
	}
}
