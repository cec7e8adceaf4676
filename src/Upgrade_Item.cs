/*
 * Runs one row of the upgrade list. On Awake it finds its popup three parents up and its child
 * visuals. It turns its procedural layers off for a frame each time it is enabled, tints them pink
 * for the player or green for an enemy, and forwards clicks to SelectSkill only in player mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Upgrade_Item : MonoBehaviour 
{
	public int skillIndex;
	public UpgradePopup upgradePopup;
	
	public GameObject porceduralBack;
	public GameObject porceduralFore;

	public Text levelText;
	public Text descText;
	
	private static Color pinkSkillColor = new Color (1, 0.6117647f, 0.36078432f, 0.7490196f);
	private static Color greenSkillColor = new Color (0.36078432f, 1f, 0.49803922f, 0.70980394f);
	
	private static Color pinkSkillShadowColor = new Color (1, 0.6f, 0f, 0.58431375f);
	private static Color greenSkillShadowColor = new Color (0f, 1f, 0.21568628f, 0.70980394f);

	void Awake()
	{
		// The UpgradePopup must sit exactly three levels above this item.
		upgradePopup = transform.parent.parent.parent.GetComponent<UpgradePopup>();

		porceduralBack	= transform.FindChild("ProceduralBack").gameObject;
		porceduralFore	= transform.FindChild("ProceduralFore").gameObject;

		levelText		= transform.FindChild("ProceduralFore/LevelText").GetComponent<Text>();
		descText		= transform.FindChild("DescText").GetComponent<Text>();
	}

	void OnEnable()
	{
		StartCoroutine(LoadProcedural_Coroutine());
	}

	IEnumerator LoadProcedural_Coroutine()
	{
		porceduralBack.SetActive(false);
		porceduralFore.SetActive(false);

		// Both layers stay off until the next frame, then are switched back on.
		yield return null;

		porceduralBack.SetActive(true);
		porceduralFore.SetActive(true);
	}

	public void SetProceduralColor()
	{
		Color targetColor = Color.white;
		Color targetShadowColor = Color.white;

		if(UpgradeButton.isUser)
		{
			targetColor = pinkSkillColor;
			targetShadowColor = pinkSkillShadowColor;
		}
		else
		{
			targetColor = greenSkillColor;
			targetShadowColor = greenSkillShadowColor;
		}

		// The front layer is tinted through its CanvasRenderer and the back through its Shadow
		// color. DisplaySkillsUI calls this only for items with a saved level.
		porceduralFore.GetComponent<CanvasRenderer>().SetColor(targetColor);
		porceduralBack.GetComponent<Shadow>().effectColor = targetShadowColor;
	}
	
	// ### Others
	public void OnClick()
	{
		// In enemy mode clicks are ignored, so those skills can be viewed but not selected.
		if(UpgradeButton.isUser)
		{
			upgradePopup.SelectSkill(skillIndex, transform);
		}
	}
}
