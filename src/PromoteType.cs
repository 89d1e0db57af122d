using UnityEngine;

    
    
/// <summary>
/// Two promotion kinds, QuitGame as zero and Interstitial as one.
/// </summary>
public enum PromoteType
{
    QuitGame,
    Interstitial,
}
