/*
 * Animates reward icons flying to the coin or potion counter and credits the saved totals as each
 * icon lands. A caller gets the lazily created singleton, calls Init in a scene holding the
 * currency board to cache targets, then runs CreateCoinUIEffect_Coroutine. The coroutine spawns
 * pooled icons one at a time and queues each with its share of the value in two parallel lists,
 * and each landing pops the front of both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;


public class UIEffectManager : MonoBehaviour
{
	static UIEffectManager instance;
	static GameObject container;


	public Transform currencyBoard;
	public Transform userTotalCoin;
	public Transform userTotalPotion;

	public Vector3 coinImagePos;
	public Vector3 potionImagePos;

	public Text coinText;
	public Text potionText;


	public List<Transform> uiEffectList = new List<Transform>();
	public List<int> addValueForUIEffectList = new List<int>();



	/// <summary>
	/// Creates the instance on first call on a new GameObject kept across scene loads, so later
	/// calls return the same component.
	/// </summary>
	public static UIEffectManager Instance ()
	{
		if (instance == null) {
			container = new GameObject ();
			container.name = "UIEffectManager";
			DontDestroyOnLoad (container);

			instance = container.AddComponent (typeof(UIEffectManager)) as UIEffectManager;
		}

		return instance;
	}

	public void Init ()
	{
		CacheVariables ();
	}


	void CacheVariables ()
	{
		// In the Title scene the board objects are not looked up, leaving the cached targets
		// unset.
		if (SceneManager.GetActiveScene().name == "Title") {
			Debug.Log("Exception / Because of Calling in Title scene.");
			return;
		}

		currencyBoard = GameObject.Find ("CurrencyBoard")	.transform;
		userTotalCoin = GameObject.Find ("UserCoins")		.transform;
		userTotalPotion = GameObject.Find("UserPotions")	.transform;

		coinImagePos = userTotalCoin.transform.FindChild ("Coin").FindChild ("MaskCoin").position;
		potionImagePos = userTotalPotion.transform.FindChild ("Potion_Root").FindChild ("Potion_Img").position;

		coinText = userTotalCoin.transform.FindChild ("InfoText").GetComponent<Text>();
		potionText = userTotalPotion.transform.FindChild ("InfoText").GetComponent<Text>();
	}


	public IEnumerator CreateCoinUIEffect_Coroutine (object[] parms)
	{
		Vector3 startPos = (Vector3) parms [0];
		UIEffect_Type type = (UIEffect_Type) parms [1];

		int count = (int) parms [2];
		int totalValue = (int) parms [3];
		// The total is split evenly across count icons and the remainder goes to the last one;
		// count must be nonzero. For example, 10 over 3 icons gives 3, 3 and 4.
		int addValue = totalValue / count;
		int addValueRemainder = totalValue % count;

		SoundEffectManager.Instance ().PlaySoundDiamond ();

		for (int i = 0; i < count; i++) {
			if (i == count - 1) {
				addValue += addValueRemainder;
			}

			Vector3 destPos;
			float gapTime;
			if (type == UIEffect_Type.COIN) {
				destPos = coinImagePos;
				gapTime = GameDefine.diamondEffectGapTime;
			} else {
				destPos = potionImagePos;
				// Potion icons are spaced five times further apart in time than coin icons.
				gapTime = GameDefine.diamondEffectGapTime * 5.0f;
			}

			Transform coinEffect = CreateDefaultCoinUIEffect (startPos, type);

			Sequence mySequence = DOTween.Sequence ();
			Vector2 randomPos = GameUtils.GetUpsideRandomPosForUIEffect ();

			// Each icon rises to a random upper position while shaking, shakes again, then flies
			// to the counter; the landing callback runs when that final move ends.
			mySequence.Append (coinEffect.DOMove 		(new Vector3(randomPos.x, randomPos.y, 0.0f), GameDefine.diamondEffectTweenTime, false));
			mySequence.Insert (0.0f, coinEffect.DOShakeRotation 	(GameDefine.diamondEffectTweenTime, 90.0f, 10, 90.0f));
			mySequence.Append (coinEffect.DOShakeRotation 	(GameDefine.diamondEffectTweenTime, 90.0f, 10, 90.0f));
			mySequence.Append (coinEffect.DOMove 			(destPos, GameDefine.diamondEffectTweenTime80per, false)
				.OnComplete(() => {
					CallbackForCreateCoinUIEffect (type);
				}));
			// This shake starts at twice the tween time, when the final move begins, so it runs
			// alongside the flight.
			mySequence.Insert (GameDefine.diamondEffectTweenTime * 2.0f, coinEffect.DOShakeRotation 	(GameDefine.diamondEffectTweenTime * 2.0f, 90.0f, 10, 90.0f));
			mySequence.Play ();

			// The icon and its amount sit at matching positions so the landing callback can pair
			// them.
			uiEffectList.Add(coinEffect);
			addValueForUIEffectList.Add(addValue);

			yield return new WaitForSeconds (gapTime);
		}
	}

	void CallbackForCreateCoinUIEffect (UIEffect_Type type)
	{
		// Pops the oldest icon and amount rather than the one that landed; this pairs correctly
		// because every sequence has the same length and they start in spawn order.
		PoolManager.Pools["CommonSpawnPool"].Despawn(uiEffectList[0]);
		uiEffectList.RemoveAt (0);

		int addCoin = addValueForUIEffectList[0];
		addValueForUIEffectList.RemoveAt (0);

		AddCoinAndTweenAfter (addCoin, type);
	}

	Transform CreateDefaultCoinUIEffect (Vector3 startPos, UIEffect_Type type)
	{
		Transform coinEffect;

		if (type == UIEffect_Type.COIN) {
			coinEffect = PoolManager.Pools["CommonSpawnPool"].Spawn ("CoinUIEffect");
		} else {
			coinEffect = PoolManager.Pools["CommonSpawnPool"].Spawn ("PotionUIEffect");
		}


		coinEffect.transform.SetParent (currencyBoard);
		coinEffect.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		coinEffect.transform.position = startPos;

		return coinEffect;
	}

	void AddCoinAndTweenAfter (int addCoin, UIEffect_Type type)
	{
		if (type == UIEffect_Type.COIN) {
			// Reads the saved total, adds the amount and writes it back, then refreshes the
			// counter text only in the WorldMap or GamePlay scene.
			int totalCoin = LocalDataManager.Load_COIN ();
			totalCoin += addCoin;
			LocalDataManager.Save_COIN (totalCoin);

			if (SceneManager.GetActiveScene().name == "WorldMap") {
				Core.WorldMap().uiManager_WorldMap.DisplayCoinText ();
			} else if (SceneManager.GetActiveScene().name == "GamePlay") {
				Core.GamePlay().uiManager.DisplayCoinText ();
			}

			SoundEffectManager.Instance ().PlaySoundCoin ();
		} else {
			int totalPotion = LocalDataManager.Load_POTION ();
			totalPotion += addCoin;
			LocalDataManager.Save_POTION (totalPotion);

			if (SceneManager.GetActiveScene().name == "WorldMap") {
				Core.WorldMap().uiManager_WorldMap.DisplayPotionText ();
			} else if (SceneManager.GetActiveScene().name == "GamePlay") {
				Core.GamePlay().uiManager.DisplayPotionText ();
			}

			SoundEffectManager.Instance ().PlaySoundPotion ();
		}
	}


	void ClearUIEffect ()
	{
	}
}
