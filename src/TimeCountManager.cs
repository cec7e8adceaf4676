using UnityEngine;
using System.Collections;

/// <summary>
/// Time count manager.
/// 1초마다 호출 되어 카운트를 해주며, 각 요소들이 어떤 형태로 표기될 것인가는 핸들러에게 맡긴다.
/// 예를 들어 00분 00초 00밀리
/// 예를 들어 1일 2시간 3분 4초 밀리는 버린다.
/// 예를 들어 10시간 10분 10 초
/// 위와 같은 형식으로 나타낸다. 각각의 형태마다 다른 타임콜백을 호출하여 구분해야 한다.
/// 저장하지 않고 인 게임에서 카운트를 해서, 인게임이 종료될 시간을 오프라인 카운트 시간에 추가하여 저장한다.
/// 오프라인 카운트 시간은 시작 시 타임 매니저에 의해 재계산 한다.
/// </summary>

public class TimeCountManager : MonoBehaviour {

    private static TimeCountManager instance;
    private static GameObject container;
    
    /// <summary>
    /// Ensures that repeated Init calls start only one counting coroutine.
    /// </summary>
    private bool isCoroutineRunning;//지연 함수가 체크 될 때 true이고, false 일 때는 다시 그 지연 함수를 실행 함.

    public static TimeCountManager Instance() {

        if (instance == null) {
            container = new GameObject ("TimeCountManager");
            DontDestroyOnLoad (container);
            instance = container.AddComponent (typeof(TimeCountManager)) as TimeCountManager;
        }

        return instance;
    }

    /// <summary>
    /// On start, each remaining wait is recomputed from its saved last refill time, so time spent
    /// offline is counted.
    /// </summary>
    void Start() {
        //오프라인일 때 시간계산 코드

        CheckFreeCoinSmallTime();
        CheckFreeCoinLargeTime();
        CheckFreePotionSmallTime();
        CheckFreePotionLargeTime();
    }

    public void Init() {
        if (!isCoroutineRunning) {
            StartCoroutine (CountTime_Coroutine ());    
        }
    }

    /// <summary>
    /// FREE COIN
    /// </summary>
    private void CountFreeCoinSmallTime() {
        // One tick: remaining seconds drop by one and stop at 0, so a ready box stays at 0 instead
        // of going negative.
        int freeCoinSmallGlobalTime = LocalDataManager.Load_FREE_COIN_TIME_SMALL();
        freeCoinSmallGlobalTime--;
        if (freeCoinSmallGlobalTime < 0) {
            freeCoinSmallGlobalTime = 0;
        }
        //로드한 값을 다시 저장한다.
        LocalDataManager.Save_FREE_COIN_TIME_SMALL(freeCoinSmallGlobalTime);
    }
    
    private void CountFreeCoinLargelTime() {
        int freeCoinLargeGlobalTime =  LocalDataManager.Load_FREE_COIN_TIME_LARGE ();
        freeCoinLargeGlobalTime--;
        if (freeCoinLargeGlobalTime < 0) {
            freeCoinLargeGlobalTime = 0;
        }
        //로드한 값을 다시 저장한다.
        LocalDataManager.Save_FREE_COIN_TIME_LARGE(freeCoinLargeGlobalTime);
    }

    /// <summary>
    /// FREE POTION
    /// </summary>
    private void CountFreePotionSmallTime() {
        int freePotionSmallGlobalTime = LocalDataManager.Load_FREE_POTION_TIME_SMALL();
        freePotionSmallGlobalTime--;
        if (freePotionSmallGlobalTime < 0) {
            freePotionSmallGlobalTime = 0;
        }
        
        //로드한 값을 다시 저장한다.
        LocalDataManager.Save_FREE_POTION_TIME_SMALL(freePotionSmallGlobalTime);
    }

    private void CountFreePotionLargelTime() {
        int freePotionLargeGlobalTime =  LocalDataManager.Load_FREE_POTION_TIME_LARGE ();
        freePotionLargeGlobalTime--;
        if (freePotionLargeGlobalTime < 0) {
            freePotionLargeGlobalTime = 0;
        }
        
        //로드한 값을 다시 저장한다.
        LocalDataManager.Save_FREE_POTION_TIME_LARGE(freePotionLargeGlobalTime);
    }
    
    /// <summary>
    /// The flag is set before the first yield, so it is already true when Init returns.
    /// WaitForSeconds uses scaled time, so a zero timeScale pauses the countdown. The first
    /// decrement comes one second after Init.
    /// </summary>
    private IEnumerator CountTime_Coroutine() {
        isCoroutineRunning = true;
        
        while (true) {            
            yield return new WaitForSeconds (1);
            CountFreeCoinSmallTime ();
            CountFreeCoinLargelTime ();
            CountFreePotionSmallTime (); 
            CountFreePotionLargelTime ();
        }
    }

    #region " ON FOCUS SYSTEM "


    /// <summary>
    /// On regaining focus, saved counts are recomputed from the clock, replacing ticks missed while
    /// paused.
    /// </summary>
    void OnApplicationFocus(bool focusStatus) {
        if (focusStatus) {
            CheckFreeCoinSmallTime();
            CheckFreeCoinLargeTime();
            CheckFreePotionSmallTime();
            CheckFreePotionLargeTime();
        }
    }
    #endregion

    void CheckFreeCoinSmallTime() {
        int nowTimeForFreeCoinSmall = GameUtils.GetNowTime ();
        int lastRefillTimeForFreeCoinSmall = LocalDataManager.Load_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL();

        //최초용
        if (lastRefillTimeForFreeCoinSmall == -1) {
            Debug.Log ("!! E / Because lastRefillTimeForFreeCoinSmall is -1, RETURN and SAVE Default");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL(GameUtils.GetNowTime ());
            return;
        }

        // The result is saved as the remaining seconds that the per-second tick then counts down.
        int result_count = GameUtils.CalculateFreeBonusTime (lastRefillTimeForFreeCoinSmall, GameDefine.freeCoinSmallWaitingTime);
        LocalDataManager.Save_FREE_COIN_TIME_SMALL(result_count);
    }

    void CheckFreeCoinLargeTime() {
        int lastRefillTimeForFreeCoinLarge = LocalDataManager.Load_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE();
        
        //최초용
        if (lastRefillTimeForFreeCoinLarge == -1) {
            Debug.Log ("!! E / Because lastRefillTimeForFreeCoinLarge is -1, RETURN and SAVE Default");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE(GameUtils.GetNowTime ());
            return;
        }
        
        int result_count = GameUtils.CalculateFreeBonusTime (lastRefillTimeForFreeCoinLarge, GameDefine.freeCoinLargeWaitingTime);
        LocalDataManager.Save_FREE_COIN_TIME_LARGE(result_count);
    }
    
    void CheckFreePotionSmallTime() {
        int lastRefillTimeForFreePotionSmall = LocalDataManager.Load_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL();
        
        //최초용
        if (lastRefillTimeForFreePotionSmall == -1) {
            Debug.Log ("!! E / Because lastRefillTimeForFreePotionSmall is -1, RETURN and SAVE Default");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL(GameUtils.GetNowTime ());
            return;
        }
        
        int result_count = GameUtils.CalculateFreeBonusTime (lastRefillTimeForFreePotionSmall, GameDefine.freePotionSmallWaitingTime);
        LocalDataManager.Save_FREE_POTION_TIME_SMALL(result_count);
    }
    
    void CheckFreePotionLargeTime() {
        int lastRefillTimeForFreePotionLarge = LocalDataManager.Load_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE();
        
        //최초용
        if (lastRefillTimeForFreePotionLarge == -1) {
            Debug.Log ("!! E / Because lastRefillTimeForFreePotionLarge is -1, RETURN and SAVE Default");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE(GameUtils.GetNowTime ());
            return;
        }
        
        int result_count = GameUtils.CalculateFreeBonusTime (lastRefillTimeForFreePotionLarge, GameDefine.freePotionLargeWaitingTime);
        LocalDataManager.Save_FREE_POTION_TIME_LARGE(result_count);
    }


}
