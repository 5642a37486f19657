/*
 * Holds two static audio flags, true by default, which SetAudioConfig overwrites together in one
 * call.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	// PlayerController.SaveGame stores these flags.
	public static bool sIsSEEnabled = true;
	public static bool sIsBGMEnabled = true;

	public static void SetAudioConfig (bool isSEEnabled, bool isBGMEnabled)
	{
		sIsSEEnabled = isSEEnabled;
		sIsBGMEnabled = isBGMEnabled;
	}
}
