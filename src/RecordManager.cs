/*
 * Drives Everyplay gameplay recording and keeps the on-screen record indicator, recordTextRoot, in
 * step with it. InitRecordState hides the indicator and clears the static hasReplay flag. The
 * toggle button or StartRecordAutomatically then starts the capture, and the toggle can pause or
 * resume it. StopRecord ends the capture and attaches score and level metadata. hasReplay turns
 * true when a recording starts and stays true through pauses until the next InitRecordState.
 */
using UnityEngine;

public class RecordManager : MonoBehaviour
{
    public static bool hasReplay;

    /// <summary>
    /// Persisted switch that reads 0 when the key was never saved; only the value 1 turns on
    /// automatic recording.
    /// </summary>
    public static int EnabledAutoReplay
    {
        get
        {
            int auto_replay_enable = 0;
            if(ES2.Exists("auto_replay_on"))
            {
                auto_replay_enable = ES2.Load<int>("auto_replay_on");
            }
            return auto_replay_enable;
        }
        
        set
        {
            ES2.Save(value,"auto_replay_on");
        }
        
    }

    public void InitRecordState()
    {
        Core.GamePlay().uiManager.recordTextRoot.SetActive(false);
        hasReplay = false;
    }

    public void ToggleRecordButton()
    {

        // Not recording starts a capture; recording and paused resumes it; recording and running
        // pauses it. The indicator is shown only while capture runs.
        if(!Everyplay.IsRecording())
        {
            StartRecord();

        }else
        {
            if(Everyplay.IsPaused())
            {
                ResumeRecord();
            }
            else
            {
                PauseRecord();
            }

        }

    }

    public void StartRecordAutomatically()
    {
        Debug.Log("StartRecordAutomatically");

        if( EnabledAutoReplay == 1)
        {
            Everyplay.StartRecording();
            Core.GamePlay().uiManager.recordTextRoot.SetActive(true);
            hasReplay = true;
        }

    }

    void StartRecord()
    { 
        Debug.Log("StartRecord");
        Everyplay.StartRecording();
        Core.GamePlay().uiManager.recordTextRoot.SetActive(true);
        hasReplay = true;

    }

    void PauseRecord()
    {  
        Debug.Log("PauseRecord");
        Everyplay.PauseRecording();
        Core.GamePlay().uiManager.recordTextRoot.SetActive(false);

    }

    void ResumeRecord()
    {   
        Debug.Log("ResumeRecord");
        Everyplay.ResumeRecording();
        Core.GamePlay().uiManager.recordTextRoot.SetActive(true);

    }

    public void StopRecord()
    {
        Debug.Log("StopRecord");
        
        Everyplay.StopRecording();

        // Score gets thousands separators, for example 1234567 becomes "1,234,567".
        Everyplay.SetMetadata("score",GameData.tempCoinWin.ToString("#,###"));
        Everyplay.SetMetadata("level_name",GameData.currentPlayLevel.ToString());
        Core.GamePlay().uiManager.recordTextRoot.SetActive(false);

    }
}
