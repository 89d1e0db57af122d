/*
 * Two enums: three button phases and two input sources, numbered from zero.
 */
namespace LanlerelAnimations
{
    public enum InputButton
    {
        Press,
        Down,
        Up,
    }

    public enum InputType
    {
        Input,
        Key,
    }
}
