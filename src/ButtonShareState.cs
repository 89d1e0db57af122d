using UnityEngine;

//Button Share 
public enum ButtonShareState
{
	/// <summary>
	/// Members take 0, 1, 2 in order. Reordering them changes their values.
	/// </summary>
	isClosed,
	isIcon,
	isShareWindows
}
