/*
 * Six axis directions with explicit values zero through five.
 */
namespace LanlerelAnimations
{
    public enum AxisDirection
    {
        Right = 0,
        Left = 1,
        Up = 2,
        Down = 3,
        Forward = 4,
        Backward = 5,
    }
}
