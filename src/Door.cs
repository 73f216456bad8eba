/*
 * Holds a door's wall side and size, fixed at construction, and formats them as text. The level
 * generator passes a direction index as the side.
 */
using System;

namespace HauntedHouse
{
	internal class Door
	{
		private readonly int side;
		private readonly int size;
		private bool isOpen = false;
		
		public Door(int side, int size)
		{
			this.side = side;
			this.size = size;
		}
		
		public int Side { get { return side; } }
		public int Size { get { return size; } }
		public bool IsOpen {
			get { throw new NotImplementedException("Not yet supported."); }
			set { throw new NotImplementedException("Not yet supported."); }
		}
		
		public override String ToString()
		{
			return "Door of size " + size + " on side " + side;
		}
	}
}
