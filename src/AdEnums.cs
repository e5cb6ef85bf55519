/*
 * Enumerations for ad network, analytics provider, Android store and banner size. AdNetwork values
 * are explicit and skip 1, 3 and 4.
 */
using UnityEngine;

public enum AdNetwork {
	EMPTY = -1,
	ADMOBINTERSTITIAL = 0,
	LEADBOLTINTERSTITIAL = 2,
	CHARTBOOST = 5,
	CHARTBOOSTMOREAPPS = 6,
	HEYZAP = 7,
	REVMOB = 8,
	ADCOLONY = 9,
	UNITYADS = 10
}

public enum Analytics {
	NoAnalytics = 0,
	Google = 1,
	Flurry = 2
}

public enum AndroidStore {
	Google = 1,
	Amazon = 2
}

public enum BannerSize {
	Banner = 0,
	MediumRectangle = 1,
	IABBanner = 2,
	Leaderboard = 3,
	SmartBanner = 4
}
