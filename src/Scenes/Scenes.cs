using System.Runtime.CompilerServices;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// The game's scenes and Resources in their plainest working form: each scene builds its root
/// objects with the game's components and the references the Inspector would hold. References a
/// scene leaves empty are filled by the engine's scene loader (blank objects and sprites).
/// </summary>
public static class Scenes
{
	[ModuleInitializer]
	internal static void Register()
	{
		Engine.RegisterScene("Logo", BuildLogo);
		Engine.RegisterScene("Title", BuildTitle);
		Engine.RegisterScene("WorldMap", WorldMapScene.Build);
		Engine.RegisterScene("GamePlay", GamePlayScene.Build);

		// Fields that the scripts expect to start empty.
		Engine.KeepEmpty(typeof(UpgradePopup), "proceduralSelect");
		Engine.KeepEmpty(typeof(PopupSlot), "customSlot");

		Engine.RegisterResource("ConnectLostPopup", Prefabs.ConnectLostPopup());
		Engine.RegisterResource("CoinUIEffect", Prefabs.Plain("CoinUIEffect"));
		Engine.RegisterResource("PotionUIEffect", Prefabs.Plain("PotionUIEffect"));
		Engine.RegisterResource("ProceduralSelect", Prefabs.ProceduralSelect());
	}

	static void BuildLogo()
	{
		Camera();
		GameObject logo = Add<Logo>("Logo").gameObject;
		Transition(logo, "Title");
	}

	static void BuildTitle()
	{
		Camera();
		GameObject canvas = Canvas();
		Title title = Add<Title>("Title", canvas);
		Opener(Obj("PopupOpener_QuitPopup_WorldMap", title.gameObject), Prefabs.PopupQuitWorldMap());
		title.playButton = Obj("PlayButton", canvas);
		Transition(title.playButton, "WorldMap");
		Add<PrefabList>("PrefabList");
		Add<PanelManager>("PanelManager");
		Add<TitlePanel>("TitlePanel", canvas);
	}

	// ### Kit shared by the scenes

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
		}
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static PopupOpener Opener(GameObject host, GameObject popupPrefab)
	{
		PopupOpener opener = host.AddComponent<PopupOpener>();
		opener.popupPrefab = popupPrefab;
		return opener;
	}

	public static void Transition(GameObject host, string sceneName)
	{
		host.AddComponent<SceneTransition>().sceneName = sceneName;
	}

	public static void Camera()
	{
		Add<Camera>("Main Camera").tag = "MainCamera";
	}

	public static GameObject Canvas()
	{
		return Add<Canvas>("Canvas").gameObject;
	}

	/// <summary>
	/// The coin and potion counters that UIEffectManager finds by name, with their "+" buttons
	/// opening the shops.
	/// </summary>
	public static GameObject CurrencyBoard(GameObject canvas, GameObject coinsPopup, GameObject potionsPopup)
	{
		GameObject board = Obj("CurrencyBoard", canvas);
		Obj("UserCoins", board);
		Obj("UserPotions", board);
		Opener(Obj("CoinAddButton", board), coinsPopup);
		Opener(Obj("PotionAddButton", board), potionsPopup);
		return board;
	}

	/// <summary>
	/// Buttons both scenes share: the player's and the enemy's skill upgrade, and settings.
	/// </summary>
	public static void SharedButtons(GameObject canvas, GameObject coinsPopup, GameObject potionsPopup)
	{
		GameObject upgradePopup = Prefabs.UpgradePopup(coinsPopup);
		GameObject userButton = Obj("UpgradeButton", canvas);
		userButton.AddComponent<UpgradeButton>().isUserButton = true;
		Opener(userButton, upgradePopup);
		GameObject enemyButton = Obj("EnemyUpgradeButton", canvas);
		enemyButton.AddComponent<UpgradeButton>();
		Opener(enemyButton, upgradePopup);
		Opener(Obj("SettingsButton", canvas), Prefabs.PopupSettingGamePlay(coinsPopup));
	}

	public static SpawnPool Pool(string poolName, params GameObject[] prefabs)
	{
		SpawnPool pool = Add<SpawnPool>(poolName);
		pool.poolName = poolName;
		foreach (GameObject prefab in prefabs) {
			pool.AddPrefab(prefab);
		}
		return pool;
	}
}
