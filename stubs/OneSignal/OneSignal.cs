// Stand-in for the OneSignal push-notification plug-in (a service that can't be reached here): Init prints
// that the game registered and keeps the handler. Nothing is sent or received.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal {
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	internal static NotificationReceived notificationReceived;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler) {
		notificationReceived = handler;
		Debug.Log("OneSignal: registered app " + appId + " for notifications");
	}
}//end class OneSignal
