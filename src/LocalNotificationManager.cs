/*
 * Schedules local Android notifications as reminders only while the app is out of focus, through a
 * single persistent component. When focus is lost or the app quits, pending notifications are
 * cleared and SetNotification reads four saved free-reward waiting times, passes them through two
 * GameUtils helpers and schedules reminders through ScheduleNotification. Regaining focus only
 * clears them.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class LocalNotificationManager : MonoBehaviour 
{
    private static LocalNotificationManager instance;
    private static GameObject container;

	/// <summary>
	/// Creates the component on first call and reuses it after. DontDestroyOnLoad keeps the
	/// container alive across scene loads, so the focus and quit handlers keep firing.
	/// </summary>
	public static LocalNotificationManager Instance(){
		if (instance == null) {
			container = new GameObject ("LocalNotificationManager");
			DontDestroyOnLoad (container);
			instance = container.AddComponent (typeof(LocalNotificationManager)) as LocalNotificationManager;
		}
		return instance;
    }
    
    public void Init()
    {
        Init_Notification();
    }

    public void Init_Notification()
    {
    }

    private void SetNotification(){
        

        int waitingTime1 = LocalDataManager.Load_FREE_COIN_TIME_SMALL();
        int waitingTime2 = LocalDataManager.Load_FREE_COIN_TIME_LARGE();
        int waitingTime3 = LocalDataManager.Load_FREE_POTION_TIME_SMALL();
        int waitingTime4 = LocalDataManager.Load_FREE_POTION_TIME_LARGE();

        int[] allWaitingTime = new int[] { waitingTime1, waitingTime2, waitingTime3, waitingTime4 };
        int[] allWaitingTimeRemoveRepitition = GameUtils.RemoveRepititionWithCheckCondition(allWaitingTime);
        int[] allWaitingTimeSorted = GameUtils.ArrangeAscendingForArr (allWaitingTimeRemoveRepitition);

        int tempModifyId = 0;
        string title = "Coin Shower";
        for (int i = 0; i < allWaitingTimeSorted.Length; i++) {
            string body = string.Empty;
            // Only the last entry of the array passes this check, so the loop schedules at most
            // one reminder, with id 1. An empty array schedules none and leaves tempModifyId at 0.
            if (i == allWaitingTimeSorted.Length - 1) {
                if (i == allWaitingTimeSorted.Length - 1) {
                    body = "All of the free boxes are opened!";
                }
                tempModifyId++;
                ScheduleNotification (tempModifyId, title, title, body, allWaitingTimeSorted[i]);
            }
        }

        // Takes the next id so it doesn't collide with the loop's reminder. With one or more
        // entries it is id 2; with none it is id 1.
        ScheduleNotification (tempModifyId + 1, title, title, "Be a super rich!", GameDefine.waitingTimeDay3);


    }

    public void ScheduleNotification(int id, string ticker, string title, string body, int second) {
        
        var notificationParams = new NotificationParams {
            Id = id,
            Delay = System.TimeSpan.FromSeconds(second),
            Title = title,
            Message = body,
            Ticker = ticker,
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Event,
            SmallIconColor = new Color (0, 0.5f, 0),
            LargeIcon = "app_icon"
        };

        NotificationManager.SendCustom (notificationParams);
    }

    public void CancelAllNotification()
    {
        NotificationManager.CancelAll();
    }

    #region " COMMON REPEAT FUNCTION SYSTEM "

    void OnApplicationFocus(bool focusStatus)
    {
        // Losing focus clears old reminders before scheduling fresh ones from the current saved
        // times, so repeated trips to the background don't stack them.
        if (!focusStatus)
        {
            CancelAllNotification ();
            SetNotification();
        }else
        {
            CancelAllNotification ();
        }
    }

    private void OnApplicationQuit()
    {
        CancelAllNotification();
        SetNotification();
    }
    #endregion



}
