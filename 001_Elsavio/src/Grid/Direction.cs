/*
 * Four grid directions. Right is 0, so default(Direction) is Right.
 */
namespace Elsavio.Grid
{
    public enum Direction
    {
        Right = 0,
        Left,
        Up,
        Down,
    }
}
