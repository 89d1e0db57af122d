/*
 * Names nine dialog kinds as integer constants, zero through eight.
 */
using UnityEngine;
	
public enum DialogType
{
	QuitGame,
	Pause,
	Settings,
	YesNo,
	Complete,
	Ok,
	Shop,
	InviteFriends,
	PromoteQuit
}
