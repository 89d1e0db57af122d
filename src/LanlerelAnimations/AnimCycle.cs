/*
 * Four animation cycle modes with explicit values zero through three.
 */
namespace LanlerelAnimations
{
    public enum AnimCycle
    {
        None = 0,
        Loop = 1,
        Repeat = 2,
        PingPong = 3,
    }
}
