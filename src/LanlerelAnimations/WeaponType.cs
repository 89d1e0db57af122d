/*
 * Six weapon kinds with explicit values, None as zero through Rifle as five.
 */
namespace LanlerelAnimations
{
    public enum WeaponType
    {
        None = 0,
        Melee = 1,
        Bow = 2,
        Spear = 3,
        Pistol = 4,
        Rifle = 5
    }
}
