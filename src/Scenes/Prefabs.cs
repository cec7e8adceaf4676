using UnityEngine;
using static Scenes;

/// <summary>
/// The popup and pool prefabs. Children that the scripts look up by name appear blank when first
/// asked for, so a prefab holds only its components and the openers and transitions it uses.
/// </summary>
public static class Prefabs
{
	public static GameObject Plain(string name)
	{
		return Engine.Prefab(name, go => { });
	}

	public static GameObject Plain<T>(string name) where T : Component
	{
		return Engine.Prefab(name, go => go.AddComponent<T>());
	}

	public static GameObject LevelBall(string name)
	{
		return Engine.Prefab(name, go => {
			go.AddComponent<LevelBall>();
			go.AddComponent<Animator>();
		});
	}

	public static GameObject ProceduralSelect()
	{
		return Plain<ProceduralSelect>("ProceduralSelect");
	}

	public static GameObject ConnectLostPopup()
	{
		return Engine.Prefab("ConnectLostPopup", go => {
			go.AddComponent<Popup>();
			go.AddComponent<ConnectLostPopup>();
		});
	}

	static GameObject Popup<T>(System.Action<GameObject> more = null) where T : Component
	{
		return Engine.Prefab(typeof(T).Name, go => {
			if (!typeof(Popup).IsAssignableFrom(typeof(T))) {
				go.AddComponent<Popup>();
			}
			go.AddComponent<T>();
			if (more != null) {
				more(go);
			}
		});
	}

	public static GameObject PotionsPopup()
	{
		return Popup<PotionsPopup_Edited>(go => go.GetComponent<PotionsPopup_Edited>().item = new Transform[5]);
	}

	public static GameObject CoinsPopup(GameObject potionsPopup)
	{
		return Popup<CoinsPopup_Edited>(go => {
			go.GetComponent<CoinsPopup_Edited>().item = new Transform[6];
			Opener(go, potionsPopup);
		});
	}

	public static GameObject PopupQuitWorldMap()
	{
		return Popup<PopupQuitWorldMap>(go => Transition(go, "Title"));
	}

	public static GameObject PopupQuitGamePlay(GameObject coinsPopup)
	{
		return Popup<PopupQuitGamePlay>(go => {
			Opener(go, coinsPopup);
			Transition(go, "WorldMap");
		});
	}

	public static GameObject PopupSettingGamePlay(GameObject coinsPopup)
	{
		return Popup<PopupSettingGamePlay>(go => {
			Opener(Obj("PopupOpener_GamePlay", go), PopupQuitGamePlay(coinsPopup));
			Opener(Obj("PopupOpener_WorldMap", go), PopupQuitWorldMap());
		});
	}

	public static GameObject PopupPlayLevel(GameObject coinsPopup)
	{
		return Popup<PopupPlayLevel>(go => {
			Opener(go, coinsPopup);
			Transition(go, "GamePlay");
		});
	}

	public static GameObject PopupRateMe()
	{
		return Popup<PopupRateMe>();
	}

	public static GameObject PopupSlot(GameObject potionsPopup)
	{
		return Popup<PopupSlot>(go => Opener(go, potionsPopup));
	}

	/// <summary>
	/// Win and lose go back to the world map through the buttons' SceneTransition.
	/// </summary>
	public static GameObject PopupWin()
	{
		return Popup<PopupWin>(go => Transition(go, "WorldMap"));
	}

	public static GameObject PopupLose()
	{
		return Popup<PopupLose>(go => Transition(go, "WorldMap"));
	}

	/// <summary>
	/// The ten skill rows sit three levels below the popup, as Upgrade_Item expects.
	/// </summary>
	public static GameObject UpgradePopup(GameObject coinsPopup)
	{
		return Popup<UpgradePopup>(go => {
			UpgradePopup popup = go.GetComponent<UpgradePopup>();
			GameObject content = Obj("Content", Obj("ScrollView", go));
			popup.upgradeItems = new Upgrade_Item[BuildSet.maxSkills];
			for (int i = 0; i < BuildSet.maxSkills; i++) {
				popup.upgradeItems[i] = Add<Upgrade_Item>("Item_" + i, content);
				popup.upgradeItems[i].skillIndex = i;
			}
			Opener(Obj("CoinPopupOpener", go), coinsPopup);
			Opener(Obj("UpgradeSuccessPopupOpener", go), Popup<UpgradeSuccessPopup>());
		});
	}
}
