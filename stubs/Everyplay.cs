// Stand-in for the Everyplay gameplay-recording SDK (a device and online service): written from the
// game's callers, not the SDK's code. Nothing is recorded; the recording and paused states are kept
// as the SDK reports them, and every call is logged.
using UnityEngine;

public static class Everyplay
{
    static bool recording, paused;

    public static bool IsRecording() { return recording; }

    public static bool IsPaused() { return recording && paused; }

    public static void StartRecording()
    {
        recording = true;
        paused = false;
        Debug.Log("[Everyplay] StartRecording");
    }

    public static void PauseRecording()
    {
        if (recording) paused = true;
        Debug.Log("[Everyplay] PauseRecording");
    }

    public static void ResumeRecording()
    {
        paused = false;
        Debug.Log("[Everyplay] ResumeRecording");
    }

    public static void StopRecording()
    {
        recording = false;
        paused = false;
        Debug.Log("[Everyplay] StopRecording");
    }

    public static void SetMetadata(string key, object val)
    {
        Debug.Log("[Everyplay] SetMetadata " + key + " = " + val);
    }

    public static void PlayLastRecording()
    {
        Debug.Log("[Everyplay] PlayLastRecording");
    }

    public static void SetLowMemoryDevice(bool state)
    {
        Debug.Log("[Everyplay] SetLowMemoryDevice " + state);
    }

    public static void SetMaxRecordingMinutesLength(int minutes)
    {
        Debug.Log("[Everyplay] SetMaxRecordingMinutesLength " + minutes);
    }
}
