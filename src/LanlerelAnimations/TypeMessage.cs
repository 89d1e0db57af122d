namespace LanlerelAnimations
{
    /// <summary>
    /// Five value kinds, Bool through Void, numbered zero to four implicitly.
    /// </summary>
    public enum TypeMessage
    {
        Bool,
        Int,
        Float,
        String,
        Void
    }
}
