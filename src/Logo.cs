/*
 * Runs once when the logo scene starts. It reports a start event and applies app-wide settings:
 * frame rate, logging switch and local notifications. It then waits a fixed time before handing
 * off to the SceneTransition component on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Logo : MonoBehaviour {
    void Start() {
        GameUtils.SendCustomEvent("LOGO_START");

        AppLaunchInit();
        ShowLogo();
    }

    /// <summary>
    /// 앱 최초 실행 시 시행해야 할 초기화 작업 ...  
    /// </summary>
    void AppLaunchInit() {
        Application.targetFrameRate = 60;

        if(Application.platform != RuntimePlatform.OSXEditor) {
            // Skipped in the macOS editor, so logging there keeps its current setting; other
            // platforms follow BuildSet.LOG_ENABLED.
            Debug.logger.logEnabled = BuildSet.LOG_ENABLED;
        }

        LocalNotificationManager.Instance().Init();
    }

    void ShowLogo() {
        StartCoroutine(ShowLogo_Coroutine());
    }

    IEnumerator ShowLogo_Coroutine() {
        float delayTime;
        // iPhone players hold the logo for 6 seconds, every other platform for 3.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            delayTime = 6.0f;
        }
        else
        {
            delayTime = 3.0f;
        }

        yield return new WaitForSeconds(delayTime);
        // Needs a SceneTransition on this GameObject, or GetComponent returns null and the call
        // throws.
        gameObject.GetComponent<SceneTransition>().PerformTransition();
    }
}
