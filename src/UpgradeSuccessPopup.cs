/*
 * Runs the success popup after an upgrade. It reads UpgradePopup's static index and level to show
 * the skill description plus its gap text, the level and the title, then picks an item icon and
 * shadow from the active scene's sprite pool. Both scenes map indices 0 to 4 to diamonds, 5 to 7
 * to bombs, 8 to a gift and 9 to the coin, with one shadow shared per item kind. In a scene other
 * than WorldMap or GamePlay the images are left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UpgradeSuccessPopup : MonoBehaviour 
{
	public Image itemImage;
	public Image itemShadowImage;
	public Text levelText;
	public Text descText;
	public Text titleText;

	void OpenCustom()
	{
		SoundEffectManager.Instance().PlayWin();

		// The description joins the new level's text with GetSkillupgradeGapText for the same
		// index, so it needs UpgradePopup to have set selectedLevel to the new level first.
		descText.text = GameUtils.GetSkillDesc(UpgradePopup.selectedSkillIndex, UpgradePopup.selectedLevel) + GameUtils.GetSkillupgradeGapText(UpgradePopup.selectedSkillIndex);
		levelText.text = "Lv. " + UpgradePopup.selectedLevel;
		titleText.text = GameUtils.GetSkillTitleText(UpgradePopup.selectedSkillIndex);

		if (SceneManager.GetActiveScene().name == "WorldMap")
		{
			SpritePool_WorldMap spritePool = Core.WorldMap().spritePool_WorldMap;

			// Coin sprites are the default, so an index outside 0 to 9 still gets an icon.
			Sprite itemSprite = spritePool.coinSkill;
			Sprite itemShadowSprite = spritePool.coinShadowSkill;

			switch (UpgradePopup.selectedSkillIndex) 
			{
				case 0:
					itemSprite = spritePool.blueDiamondSkill;
					itemShadowSprite = spritePool.diamondShadowSkill;
					break;
				
				case 1:
					itemSprite = spritePool.pinkDiamondSkill;
					itemShadowSprite = spritePool.diamondShadowSkill;
					break;
				
				case 2:
					itemSprite = spritePool.purpleDiamondSkill;
					itemShadowSprite = spritePool.diamondShadowSkill;
					break;
				
				case 3:
					itemSprite = spritePool.yellowDiamondSkill;
					itemShadowSprite = spritePool.diamondShadowSkill;
					break;
				
				case 4:
					itemSprite = spritePool.greenDiamondSkill;
					itemShadowSprite = spritePool.diamondShadowSkill;
					break;
				
				case 5:
					itemSprite = spritePool.blueBombSkill;
					itemShadowSprite = spritePool.bombShadowSkill;
					break;
				
				case 6:
					itemSprite = spritePool.pinkBombSkill;
					itemShadowSprite = spritePool.bombShadowSkill;
					break;
				
				case 7:
					itemSprite = spritePool.purpleBombSkill;
					itemShadowSprite = spritePool.bombShadowSkill;
					break;
				
				case 8:
					itemSprite = spritePool.blueGiftSkill;
					itemShadowSprite = spritePool.giftShadowSkill;
					break;
				
				case 9:
					itemSprite = spritePool.coinSkill;
					itemShadowSprite = spritePool.coinShadowSkill;
					break;
			}

			itemImage.sprite = itemSprite;
			itemShadowImage.sprite = itemShadowSprite;
		}
		else if (SceneManager.GetActiveScene().name == "GamePlay")
		{
			// GamePlay uses a different pool type whose fields lack the Skill suffix, but the
			// index-to-sprite mapping matches the world map's.
			SpritePool spritePool = Core.GamePlay().spritePool;
			
			// As in the world-map branch, the coin pair is the fallback for unmatched indices.
			Sprite itemSprite = spritePool.coin;
			Sprite itemShadowSprite = spritePool.coinShadow;
			
			switch (UpgradePopup.selectedSkillIndex) 
			{
				case 0:
					itemSprite = spritePool.blueDiamond;
					itemShadowSprite = spritePool.diamondShadow;
					break;
				
				case 1:
					itemSprite = spritePool.pinkDiamond;
					itemShadowSprite = spritePool.diamondShadow;
					break;
				
				case 2:
					itemSprite = spritePool.purpleDiamond;
					itemShadowSprite = spritePool.diamondShadow;
					break;
				
				case 3:
					itemSprite = spritePool.yellowDiamond;
					itemShadowSprite = spritePool.diamondShadow;
					break;
				
				case 4:
					itemSprite = spritePool.greenDiamond;
					itemShadowSprite = spritePool.diamondShadow;
					break;
				
				case 5:
					itemSprite = spritePool.blueBomb;
					itemShadowSprite = spritePool.bombShadow;
					break;
				
				case 6:
					itemSprite = spritePool.pinkBomb;
					itemShadowSprite = spritePool.bombShadow;
					break;
				
				case 7:
					itemSprite = spritePool.purpleBomb;
					itemShadowSprite = spritePool.bombShadow;
					break;
				
				case 8:
					itemSprite = spritePool.blueGift;
					itemShadowSprite = spritePool.giftShadow;
					break;
				
				case 9:
					itemSprite = spritePool.coin;
					itemShadowSprite = spritePool.coinShadow;
					break;
			}

			itemImage.sprite = itemSprite;
			itemShadowImage.sprite = itemShadowSprite;
		}
	}

	public void OnClick()
	{
		GetComponent<Popup>().Close();
	}
}
