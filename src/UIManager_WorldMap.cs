/*
 * Shows the saved coin and potion counts on the world map, toggles their "+" buttons, and moves
 * the currency board in front of or behind its siblings.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIManager_WorldMap : MonoBehaviour
{
    public Text coinText;
    public Text potionText;

    public Transform currencyBoard;

    public GameObject coinAddButton; // + 버튼 이미지
    public GameObject potionAddButton; // + 버튼 이미지

    public void Force_Start()
    {
        DisplayUI();
    }

    public void TurnOnAddButtons()
    {
        coinAddButton.SetActive(true);
        potionAddButton.SetActive(true);
    }

    public void TurnOffAddButtons()
    {
        coinAddButton.SetActive(false);
        potionAddButton.SetActive(false);
    }

    public void DisplayUI()
    {
        DisplayPotionText();
        DisplayCoinText();
    }

    public void DisplayPotionText()
    {
        int _result = LocalDataManager.Load_POTION();
        // Zero gets an explicit "0" because the "#,###" format prints nothing for zero; e.g. 12345
        // becomes "12,345" with the current culture's group separator.
        string _potion = "0";

        if (_result != 0)
        {
            _potion = _result.ToString("#,###");
        }

        potionText.text = _potion;
    }

    public void DisplayCoinText()
    {
        int _result = LocalDataManager.Load_COIN();
        string _coin = "0";
        if (_result != 0)
        {
            _coin = _result.ToString("#,###");
        }

        coinText.text = _coin;
    }

    public void SetCurrencyBoardForward()
    {
        currencyBoard.SetAsLastSibling();
    }

    public void SetCurrencyBoardBackward()
    {
        // Index 1 places the board just after the first sibling, behind any later siblings.
        currencyBoard.SetSiblingIndex(1);
    }
}
