/*
 * When tapped, plays a sound, cancels all pending local notifications, schedules one new
 * notification, and quits the application 1.4 seconds later.
 */
using UnityEngine;
 
 
public class ButtonExit : MonoBehaviour {
 
 
 /// <summary>
    /// Last notification id.
    /// </summary>
    private int LastNotificationId;
	
	void OnMouseDown(){
		audio.Play();
	  SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
        LastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification("Ты чего Cвалил???", "Наберись сил и приходи снова!=)", 60*60);
		 // Calling Invoke instead of quitting at once lets the tap sound start before
		 // Application.Quit closes the app.
		 Invoke("Action", 1.4f);
	}	
	
	void Action () {
	Application.Quit();	
	}	
}
