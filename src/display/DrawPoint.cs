/*
 * Holds an x and a y position as two public, mutable integer fields.
 */
namespace HauntedHouse.display
{
    struct DrawPoint
    {
        public int x, y;
    }
}
