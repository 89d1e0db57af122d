/*
 * Three enums: four selector layouts (zero to three), three item renderers and three radial axes
 * (zero to two).
 */
namespace LanlerelAnimations.Selector
{
    public enum SelectorType
    {
        Radial = 0,
        Linear = 1,
        Grid = 2,
        Custom = 3,
    }

    public enum ItemRenderer
    {
        Mesh = 0,
        Sprite = 1,
        Canvas = 2,
    }

    public enum RadialAxis
    {
        Up = 0,
        Right = 1,
        Forward = 2,
    }
}
