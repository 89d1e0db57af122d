/*
 * Two values, First and Last, numbered zero and one by default.
 */
namespace LanlerelAnimations
{
    public enum StateTransition { First, Last }
}
