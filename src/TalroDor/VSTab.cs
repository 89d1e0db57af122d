/*
 * Single tab value Welcome as zero, in a file importing UnityEditor.
 */
using UnityEngine;
using UnityEditor;

namespace TalroDor
{
    public enum VSTab
    {
        Welcome = 0,
    }
}
