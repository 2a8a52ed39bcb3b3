// Stand-in for the AdMob ad plug-in: no ad service is reached. A request loads one interstitial;
// display shows it (prints it) only when one is loaded, and uses it up.
using System;

public static class AdMob
{
	static bool isLoaded;

	/// <summary>
	/// The interstitials shown so far, for the host to read.
	/// </summary>
	public static int shownCount { get; private set; }

	public static void requestInterstital (string androidId, string iosId)
	{
		isLoaded = true;
	}

	public static void displayInterstital ()
	{
		if (!isLoaded)
			return;
		isLoaded = false;
		shownCount++;
		Console.WriteLine ("AdMob shows an interstitial");
	}
}
