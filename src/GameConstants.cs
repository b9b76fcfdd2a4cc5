using UnityEngine;

/// <summary>
/// PlayerPrefs keys, store links and the state that the scenes hand on to each other.
/// </summary>
public static class GameConstants {

	// PlayerPrefs keys. car1 and car2 unlock characters 2 and 3; removeAds is 1 once the player has
	// paid to remove ads.
	public const string car1 = "car1";
	public const string car2 = "car2";
	public const string unlockedLevels = "unlockedLevels";
	public const string removeAds = "removeAds";

	// Play Store pages; the ids are placeholders for the publisher's own.
	public const string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.game";
	public const string moreAppsLink = "https://play.google.com/store/apps/developer?id=Example";
	public const string marketingLink1 = "https://play.google.com/store/apps/details?id=com.example.app1";
	public const string marketingLink2 = "https://play.google.com/store/apps/details?id=com.example.app2";
	public const string marketingLink3 = "https://play.google.com/store/apps/details?id=com.example.app3";

	// Both are 1-based and stay at 1 until the player picks another.
	public static int activeCharacter = 1;
	public static int activeLevel = 1;

	public static int carDestructionCount;
	public static GameObject tempEnemy;
}
