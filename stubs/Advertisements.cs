// Stand-in for Unity Ads (UnityEngine.Advertisements): records each placement shown; the ad closes at once.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static List<string> shown = new List<string>();
		public static bool isShowing { get { return false; } }
		public static void Show(string placementId) { shown.Add(placementId); }
	}
}
