/*
 * Four holder positions, None, Left, Right and Back, valued zero to three.
 */
namespace LanlerelAnimations
{
    public enum WeaponHolder
    {
        None = 0, Left = 1, Right = 2, Back = 3
    }
}
