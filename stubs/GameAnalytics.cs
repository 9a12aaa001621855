//STAND-IN FOR THE GAMEANALYTICS SDK: NO ANALYTICS SERVICE, THE EVENT IS PRINTED
using System;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName, float eventValue)
		{
			Console.WriteLine("analytics " + eventName + " " + eventValue);
		}
	}
}
