/*
 * Runs the skill upgrade screen for the player or, for viewing, for an enemy stage, chosen by
 * UpgradeButton.isUser. Selecting an item moves a pooled selection marker onto it and prices the
 * next level from the saved one. Upgrading spends coins, raises the level, refreshes both displays
 * and the price, updates the coin UI for the active scene, reports to the game service and opens
 * the success popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PathologicalGames;

/// <summary>
/// Skill upgrade popup. Selection state is static so UpgradeSuccessPopup can read the chosen skill
/// and its new level after this popup opens it, and ProceduralSelect can show the next price.
/// </summary>
public class UpgradePopup : MonoBehaviour
{
	public Transform proceduralSelect;
	public static int selectedSkillIndex;
	public static int selectedLevel;
	public static int selectedPrice;

	public Upgrade_Item[] upgradeItems;
	public Text titleText;
	public Image characterImage;
	public Text characterText;

	public void SelectSkill(int index, Transform itemTr)
	{
		GetComponent<AudioSource>().Play();

		selectedSkillIndex = index;

		if(proceduralSelect == null)
		{
			// The marker is spawned only on the first selection of an opening; OnDisable returns
			// it to the pool and clears this field.
			proceduralSelect = PoolManager.Pools["CommonSpawnPool"].Spawn("ProceduralSelect");
		}
		
		proceduralSelect.parent = itemTr;
		proceduralSelect.localScale = Vector3.one;
		// The marker sits 135 units below the item's pivot, and sibling index 1 draws it after the
		// item's first child and before the rest.
		proceduralSelect.localPosition = new Vector3(0, -135, 0);
		proceduralSelect.SetSiblingIndex(1);

		SKILLS curSkills = LocalDataManager.Load_SKILLS();

		// An absent skill key counts as level 1, the level Init_SKILLS gives a new skill.
		if(curSkills.SKILLS_Dic.ContainsKey((selectedSkillIndex).ToString()))
		{
			selectedLevel = curSkills.SKILLS_Dic[(selectedSkillIndex).ToString()];
		}
		else
		{
			selectedLevel = 1;
		}

		selectedPrice = GameUtils.GetSkillUpgradePrice(selectedSkillIndex, selectedLevel);
		// selectedPrice is set first because the marker's text is read from it.
		proceduralSelect.GetComponent<ProceduralSelect>().SetPriceText();
	}

	void OpenCustom()
	{
		DisplaySkillsUI();
		DisplayCharacter();
	}

	void DisplayCharacter()
	{
		// The WORLD_MAP default also covers any scene name other than GamePlay.
		SceneType sceneType = SceneType.WORLD_MAP;

		if(SceneManager.GetActiveScene().name == "WorldMap")
		{
			sceneType = SceneType.WORLD_MAP;
		}
		else if(SceneManager.GetActiveScene().name == "GamePlay")
		{
			sceneType = SceneType.GAME_PLAY;
		}

		Sprite characterSprite = GameUtils.GetCharacterSpriteForUpgrade(UpgradeButton.isUser, sceneType);

		if(UpgradeButton.isUser)
		{
			characterText.text = "Lv." + GameData.totalLevel;
			characterImage.sprite = characterSprite;
		}
		else if(!UpgradeButton.isUser)
		{
			characterText.text = "Lv." + GameData.totalEnemyLevel;
			characterImage.sprite = characterSprite; 
		}
	}

	void DisplaySkillsUI()
	{
		SKILLS totalSKILLS = null;

		if(UpgradeButton.isUser)
		{
			titleText.text = "Skill Upgrade";
			totalSKILLS = LocalDataManager.Load_SKILLS();
		}
		else
		{
			titleText.text = "Enemy Skills";

			// Enemy skills are looked up by the stage of the current level, and a stage with no
			// entry falls back to the player's own saved skills.
			string curStage = GameUtils.GetCurrentStageByLevel(GameData.currentPlayLevel).ToString();

			if(LocalDataManager.Load_ENEMY_SKILLS().ENEMY_SKILLS_Dic.ContainsKey(curStage))
			{
				totalSKILLS = LocalDataManager.Load_ENEMY_SKILLS().ENEMY_SKILLS_Dic[curStage];
			}
			else
			{
				totalSKILLS = LocalDataManager.Load_SKILLS();
			}
		}

		// Item i matches the dictionary key i.ToString(), and items with no key keep their
		// previous texts.
		for(int i = 0; i < upgradeItems.Length; i++)
		{
			if(totalSKILLS.SKILLS_Dic.ContainsKey((i).ToString()))
			{
				int curLevel = totalSKILLS.SKILLS_Dic[(i).ToString()];

				upgradeItems[i].levelText.text = "Lv." + curLevel;
				upgradeItems[i].descText.text = GameUtils.GetSkillDesc((i), (curLevel));
				upgradeItems[i].SetProceduralColor();
			}
		}
	}

	void OnDisable()
	{
		if(proceduralSelect != null)
		{
			// Before despawning, the marker is moved under the outermost parent Canvas, the last
			// one returned, so it no longer hangs under an item of this disabled popup.
			Canvas[] curCanvas = GetComponentsInParent<Canvas>();
			if(curCanvas.Length > 0)
			{
				Canvas selected = curCanvas[curCanvas.Length - 1];

				proceduralSelect.parent = selected.transform; 
			}
			PoolManager.Pools["CommonSpawnPool"].Despawn(proceduralSelect);
			proceduralSelect = null;
		}
	}

	// ### Others
	public void OnClickUpgrade()
	{
		int totalCoin = LocalDataManager.Load_COIN();

		// Equal price and coins is enough to buy, for example 300 coins buys a 300 upgrade and
		// leaves 0.
		if (selectedPrice > totalCoin)
		{
			transform.FindChild("CoinPopupOpener").GetComponent<PopupOpener>().OpenPopup();

			if (SceneManager.GetActiveScene().name == "WorldMap")
			{
				Core.WorldMap().uiManager_WorldMap.TurnOffAddButtons();
			}
			else if (SceneManager.GetActiveScene().name == "GamePlay")
			{
				Core.GamePlay().uiManager.TurnOffAddButtons();
			}
		}
		else
		{
			SKILLS curSkills = LocalDataManager.Load_SKILLS();

			// When the selected skill has no saved key, the click changes nothing.
			if(curSkills.SKILLS_Dic.ContainsKey((selectedSkillIndex).ToString()))
			{
				int curLevel = curSkills.SKILLS_Dic[(selectedSkillIndex).ToString()];
				curLevel++;

				// selectedLevel now holds the new level, so an upgrade from 3 makes the success
				// popup show Lv. 4.
				selectedLevel = curLevel;

				curSkills.SKILLS_Dic[(selectedSkillIndex).ToString()] = curLevel;
				LocalDataManager.Save_SKILLS(curSkills);

				totalCoin -= selectedPrice;
				LocalDataManager.Save_COIN(totalCoin);



				DisplaySkillsUI();
				DisplayCharacter();

				// The price is recomputed for the new level, so a further click charges the next
				// step.
				selectedPrice = GameUtils.GetSkillUpgradePrice(selectedSkillIndex, selectedLevel);
				proceduralSelect.GetComponent<ProceduralSelect>().SetPriceText();

				if (SceneManager.GetActiveScene().name == "WorldMap")
				{
					Core.WorldMap().uiManager_WorldMap.DisplayCoinText();
				}
				else if (SceneManager.GetActiveScene().name == "GamePlay")
				{
					Core.GamePlay().uiManager.DisplayCoinUI();
				}

				GameServiceManager.ReportScoreOnly();
				GameServiceManager.SaveToCloud();

				transform.FindChild("UpgradeSuccessPopupOpener").GetComponent<PopupOpener>().OpenPopup();
			}
		}
	}
}
