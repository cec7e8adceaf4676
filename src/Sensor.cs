/*
 * Receives pointer presses on the tutorial sensor object and, on early levels while the player is
 * expected to act, dismisses the second tutorial overlay.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Sensor : MonoBehaviour, IPointerDownHandler
{
    static int clickCount;

    private TutorialManager tutorialManager;

    private void Awake()
    {
        // Caches the manager once, so Core's gameplay object must exist when this Awake runs.
        if (tutorialManager == null)
        {
            tutorialManager = Core.GamePlay().tutorialManager;
        }

    }

    public  void OnPointerDown (PointerEventData data)
    {
		
        // Only levels 1 and below react, which matches TutorialManager.Force_Start enabling the
        // sensor there.
        if (GameData.currentPlayLevel > 1)
        {
            return;
        }

        if (GameData.currentTurnType != TurnType.WaitingUser)
        {
            return;
        }

        
        if (tutorialManager.currentTutorial == 2)
        {
            tutorialManager.TurnOffTutorailSet_2();
        }
    }

}
