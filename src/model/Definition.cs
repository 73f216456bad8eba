/*
 * Base for all definitions: it holds an immutable id, localized name and sprite. ToString gives
 * the name followed by "(ID n)".
 */
using System;
using HauntedHouse.display;

namespace HauntedHouse.model
{
	internal abstract class Definition
	{
		private readonly int id;
		private readonly LocalizedString name;
		private readonly Sprite sprite;
	
		public Definition(int id, LocalizedString name, Sprite sprite)
		{
			this.id = id;
			this.name = name;
			this.sprite = sprite;
		}
	
		public int Id { get { return id; } }
		public LocalizedString Name { get { return name; } }
		public Sprite Sprite { get { return sprite; } }
	
		public override String ToString()
		{
			return name + " (ID " + id + ")";
		}
	}
}
