/*
 * Lists the kinds of video zone: None, Interstitial and V4VC.
 */
using UnityEngine;

public enum ADCVideoZoneType {
	None,
	Interstitial,
	V4VC
}
