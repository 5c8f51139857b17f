/*
 * Initializes notifications through GoogleCloudMessageService in Awake, then in Start launches
 * Unity Analytics and registers the device with that service.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {
	
	void Awake () {
		SA_Singleton<GoogleCloudMessageService>.instance.InitOneSignalNotifications();
	}

	void Start () {
		UnityAnalytics.StartSDK("YOUR_UNITY_ANALYTICS_APP_ID");
		SA_Singleton<GoogleCloudMessageService>.instance.RgisterDevice();
	}
}
