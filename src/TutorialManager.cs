/*
 * Runs the in-game tutorial overlays and the bobbing hand pointers inside them. Force_Start resets
 * everything at level start: it hides all five sets and enables the sensor only on levels 1 and
 * below. Sets 1 and 2 are switched through the numbered methods and tracked in currentTutorial,
 * which Sensor reads to dismiss set 2. Levels 3 to 5 use CheckTutorialSet, which reads and bumps a
 * per-level counter saved with ES2. It decides whether the overlay is shown again, then
 * TurnOnTutorialSet shows it and TurnOffTutorialSet hides it.
 */
using UnityEngine;
using DG.Tweening;

public class Hand : MonoBehaviour
{
    private Vector3 startPos;

    void Start()
    {
        startPos = this.transform.localPosition;

        // A loop count of -1 repeats the tween without end. The eased move goes 80 local units
        // down over 2 seconds, measured from the position captured at Start.
        TweenParams parms = new TweenParams().SetLoops(-1).SetEase(Ease.InOutQuad);
        transform.DOLocalMoveY (startPos.y - 80, 2).SetAs(parms);
    }
}

public class HandUp : MonoBehaviour
{
    private Vector3 startPos;

    void Start()
    {
        startPos = this.transform.localPosition;

        TweenParams parms = new TweenParams().SetLoops(-1).SetEase(Ease.InOutQuad);
        // Mirrors Hand, moving 80 units upward instead of down.
        transform.DOLocalMoveY (startPos.y + 80, 2).SetAs(parms);
    }
}

public class TutorialManager : MonoBehaviour
{
    public GameObject tutorialSet_1;
    public GameObject tutorialSet_2;
    public GameObject tutorialSet_3;
    public GameObject tutorialSet_4;
    public GameObject tutorialSet_5;
    public GameObject sensor;

    /// <summary>
    /// 0 when neither set 1 nor set 2 is showing, otherwise the number of the set last turned on.
    /// </summary>
    public int currentTutorial;
    public bool isTutorialCondition;

    public void Force_Start()
    {
        TurnOffTutorailSet_1();
        TurnOffTutorailSet_2();
        tutorialSet_3.SetActive(false);
        tutorialSet_4.SetActive(false);
        tutorialSet_5.SetActive(false);

        if (GameData.currentPlayLevel > 1)
        {
            sensor.SetActive(false);
        }
        else
        {
            sensor.SetActive(true);
        }
    }

    public void CheckTutorialSet()
    {
        // Cleared first so levels other than 3, 4 and 5 never show an overlay.
        isTutorialCondition = false;

        if (GameData.currentPlayLevel == 3)
        {
            int shuffleTutorialCount = 0;
            if (ES2.Exists (DefineKey.FileName_SHUFFLE_TUTORIAL_COUNT))
            {
                shuffleTutorialCount = ES2.Load<int> (DefineKey.FileName_SHUFFLE_TUTORIAL_COUNT);
            }

            // Shuffle tutorial shows once. On a fresh save the count goes 0 to 1 and is shown; any
            // later entry to level 3 finds 1 and skips it.
            if (shuffleTutorialCount < 1)
            {
                isTutorialCondition = true;
                shuffleTutorialCount++;
                ES2.Save (shuffleTutorialCount, DefineKey.FileName_SHUFFLE_TUTORIAL_COUNT);
            }
        }
        else if (GameData.currentPlayLevel == 4)
        {
            int upgradeTutorialCount = 0;
            if (ES2.Exists (DefineKey.FileName_UPGRADE_TUTORIAL_COUNT))
            {
                upgradeTutorialCount = ES2.Load<int> (DefineKey.FileName_UPGRADE_TUTORIAL_COUNT);
            }

            // Upgrade tutorial shows on the first three entries to level 4 (counts 0, 1, 2) and
            // stops once the saved count reaches 3.
            if (upgradeTutorialCount < 3)
            {
                isTutorialCondition = true;
                upgradeTutorialCount++;
                ES2.Save (upgradeTutorialCount, DefineKey.FileName_UPGRADE_TUTORIAL_COUNT);
            }
        }
        else if (GameData.currentPlayLevel == 5)
        {
            int boosterTutorialCount = 0;
            if (ES2.Exists (DefineKey.FileName_BOOSTER_TUTORIAL_COUNT))
            {
                boosterTutorialCount = ES2.Load<int> (DefineKey.FileName_BOOSTER_TUTORIAL_COUNT);
            }

            // Booster tutorial shows once, like the shuffle one.
            if (boosterTutorialCount < 1)
            {
                isTutorialCondition = true;
                boosterTutorialCount++;
                ES2.Save (boosterTutorialCount, DefineKey.FileName_BOOSTER_TUTORIAL_COUNT);
            }
        }
        

        if (isTutorialCondition)
        {
            TurnOnTutorialSet();
        }
    }

    /// <summary>
    /// Does not check isTutorialCondition, so a direct call shows the overlay regardless of the
    /// saved counters.
    /// </summary>
    public void TurnOnTutorialSet()
    {
        if (GameData.currentPlayLevel == 3)
        {
            tutorialSet_3.SetActive(true);
            // Shows the shuffle price as 0 while the tutorial is up.
            Core.GamePlay ().uiManager.shufflePriceText.text = "0";
        }
        if (GameData.currentPlayLevel == 4)
        {
            // Level 4 uses set 5 and level 5 uses set 4, so the set numbers do not follow the
            // levels here.
            tutorialSet_5.SetActive(true);
        }
        else if (GameData.currentPlayLevel == 5)
        {
            tutorialSet_4.SetActive(true);
            Core.GamePlay ().uiManager.boosterPriceText.text = "0";
        }
    }

    /// <summary>
    /// Hides the overlay for the current level and clears the flag. The price texts set to 0 are
    /// not restored here.
    /// </summary>
    public void TurnOffTutorialSet()
    {
        if (GameData.currentPlayLevel == 3)
        {
            tutorialSet_3.SetActive(false);
            isTutorialCondition = false;
        }
        if (GameData.currentPlayLevel == 4)
        {
            tutorialSet_5.SetActive(false);
            isTutorialCondition = false;
        }
        else if (GameData.currentPlayLevel == 5)
        {
            tutorialSet_4.SetActive(false);
            isTutorialCondition = false;

        }

    }

    public void TurnOnTutorailSet_1()
    {
        currentTutorial = 1;
        tutorialSet_1.SetActive(true);
    }

    public void TurnOffTutorailSet_1()
    {
        // Resets currentTutorial only when set 1 is actually active, so Force_Start calling this
        // never disturbs a value owned by set 2.
        if (tutorialSet_1.activeInHierarchy)
        {
            currentTutorial = 0;
            tutorialSet_1.SetActive(false);
        }

    }

    public void TurnOnTutorailSet_2()
    {
        currentTutorial = 2;
        tutorialSet_2.SetActive(true);
    }

    public void TurnOffTutorailSet_2()
    {
        // Same guard as set 1. Sensor relies on it when it dismisses set 2 after a press.
        if (tutorialSet_2.activeInHierarchy)
        {
            currentTutorial = 0;
            tutorialSet_2.SetActive(false);
        }
    }

}
