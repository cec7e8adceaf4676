/*
 * Sets the world map's stage images and its next, current and previous stage buttons from
 * GameData.currentViewStage. That value is 1-based, while stageCookieImage is 0-based. Force_Start
 * fills the nine cookie images first and then the three buttons, reading sprites from the
 * WorldMap's sprite pool.
 */
using UnityEngine;
using UnityEngine.UI;


public class StageSetter : MonoBehaviour
{
    public Image[] cookie;
    public Transform nextStage;
    public Transform currentStage;
    public Transform prevStage;

    public void Force_Start()
    {
        Debug.Log("StageSetter / Force_Start");
        SetCookieImages();
        SetStageBtnImages();
    }

    private void SetStageBtnImages()
    {
        int sendCookieIndex = 1;

        // This equals currentViewStage, which is the 0-based index of the next stage; e.g. viewing
        // stage 3 shows stageCookieImage[3] labelled "World 4". With no next stage the button
        // stays visible and shows the coming-soon image.
        sendCookieIndex = GameData.currentViewStage + 1 - 1;
        if (sendCookieIndex >= 0 && sendCookieIndex < BuildSet.maxStage)
        {
            nextStage.gameObject.SetActive(true);
            nextStage.FindChild("Item").GetComponent<Image>().sprite = Core.WorldMap().spritePool_WorldMap.stageCookieImage[sendCookieIndex];
            nextStage.FindChild("Text").GetComponent<Text>().text = "Go to\nWorld " + (GameData.currentViewStage + 1);
        }
        else
        {
            nextStage.gameObject.SetActive(true);
            nextStage.FindChild("Item").GetComponent<Image>().sprite = Core.WorldMap().spritePool_WorldMap.comingSoonImage;
            nextStage.FindChild("Text").GetComponent<Text>().text = "Coming\nSoon!";
        }

        // Current Index
        sendCookieIndex = GameData.currentViewStage - 1;
        if (sendCookieIndex >= 0 && sendCookieIndex < BuildSet.maxStage)
        {
            currentStage.FindChild("Text").GetComponent<Text>().text = "World\n" + GameData.currentViewStage;
        }

        // The previous stage's image sits at currentViewStage - 2; on stage 1 this is -1, so the
        // button is hidden.
        sendCookieIndex = GameData.currentViewStage - 1 - 1;
        if (sendCookieIndex >= 0 && sendCookieIndex < BuildSet.maxStage)
        {
            prevStage.gameObject.SetActive(true);
            prevStage.FindChild("Item").GetComponent<Image>().sprite = Core.WorldMap().spritePool_WorldMap.stageCookieImage[sendCookieIndex];
            prevStage.FindChild("Text").GetComponent<Text>().text = "Go to\nWorld " + (GameData.currentViewStage - 1);
        }
        else
        {
            prevStage.gameObject.SetActive(false);
        }

    }

    private void SetCookieImages()
    {
        for (int i = 0; i < 9; i++)
        {
            // The cookies change only when currentViewStage is a valid 1-based index into
            // stageCookieImage; otherwise they keep their current sprites.
            if (
                GameData.currentViewStage > 0 &&
                GameData.currentViewStage <= Core.WorldMap().spritePool_WorldMap.stageCookieImage.Length
                )
            {
                cookie[i].sprite = Core.WorldMap().spritePool_WorldMap.stageCookieImage[GameData.currentViewStage - 1];
            }
        }
    }
}
