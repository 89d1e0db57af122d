using UnityEngine;
	
/// <summary>
/// Three reward kinds, None, RemoveAds and Currency, numbered zero to two.
/// </summary>
public enum RewardType
{
	None,
	RemoveAds,
	Currency
}
