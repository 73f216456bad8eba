/*
 * Holds a width and a height as two public, mutable integer fields.
 */
namespace HauntedHouse.display
{
    struct DrawDimension
    {
        public int width, height;
    }
}
