/*
 * Drives the animated coin, diamond, bomb, shield and steal effects of a round, and applies each
 * effect's coin amount when its flight lands. Effects are spawned from the "GamePlayPool" pool
 * under effectTable, animated with DOTween sequences, and queued in GameData lists, with a
 * parallel int list holding the amount each flight carries. Tween completion callbacks take the
 * oldest entry from both lists, despawn it and pass the amount to AddCoinAndTweenAfter, which
 * updates the GameData tallies and the UIManager displays. Force_Start must run before any effect:
 * it caches references, records original scales and creates any missing shared lists.
 * Force_Restart despawns anything still queued and lowers both shields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using DG.Tweening;
using UnityEngine.UI;

public class EffectManager : MonoBehaviour {

	/// <summary>
	/// Parent transform for every effect spawned by the CreateDefault helpers.
	/// </summary>
	public Transform effectTable;

	/// <summary>
	/// Destination of the end-of-game coin flights, through its Coin/MaskCoin child; its scale is
	/// stored in userTotalCoinOriScale.
	/// </summary>
	public Transform userTotalCoin;
	/// <summary>
	/// Where the crash burst appears when the user's bomb hits the computer; its scale is recorded
	/// in SetDefaultData.
	/// </summary>
	public Transform computerCoin;
	/// <summary>
	/// Origin of the end-of-game crash burst and where the burst appears when the computer's bomb
	/// hits the user.
	/// </summary>
	public Transform userCoin;

	/// <summary>
	/// Banner shown by TurnOnSelectEffect; it must have children named Text, Icon_Set (holding Icon
	/// and IconShadow) and Button, or the FindChild lookups return null.
	/// </summary>
	public Transform selectEffect;
	/// <summary>
	/// Besides serving as an event text, this object's Text shows the running GAME_END win total
	/// written by AddCoinAndTweenAfter.
	/// </summary>
	public Transform eventTextRed;
	public Transform eventTextGreen;
	public Transform eventTextWhite;
    /// <summary>
    /// Targets of the scale pulse when coins land; Caching fills them from UIManager when they are
    /// not set in the inspector.
    /// </summary>
    public Transform tempUserCoinTextTr;
    public Transform tempComputerCoinTextTr;

    public UIManager uiManager;

    /// <summary>
    /// Landing points for shield flights, and for bombs whose target has a raised shield.
    /// </summary>
    public Transform userImage;
    public Transform computerImage;

    /// <summary>
    /// Visible shield markers; in this class they are switched only through SetUserShield and
    /// SetComputerShield, so they match the GameData shield flags.
    /// </summary>
    public GameObject userShield;
    public GameObject computerShield;

	/// <summary>
	/// Original x scales captured by SetDefaultData; the coin pulse grows a target to 110% of its
	/// value and back, so each must be read while the target is at rest.
	/// </summary>
	private float userCoinOriScale;
	private float computerCoinOriScale;
	public float userTotalCoinOriScale;
	private float userCoinTextOriScale;
	private float computerCoinTextOriScale;
	private float eventTextRedScale;

    public SpritePool spritePool;

    /// <summary>
    /// Counts GAME_END_2 landings so the coin sound plays once per ten; reset when the final effect
    /// starts.
    /// </summary>
    private int gapCountForEnd2;
    /// <summary>
    /// Counts spawned end and big-win flights so PlayCoinCreate sounds on every second one.
    /// </summary>
    private int gapCountForCoinCreate;

    /// <summary>
    /// Fills references left empty in the inspector from the running GamePlay core; references
    /// already assigned are kept.
    /// </summary>
    void Caching() {
        if (spritePool == null) {
            spritePool = Core.GamePlay().spritePool;
        }
        if (tempUserCoinTextTr == null) {
            tempUserCoinTextTr = Core.GamePlay().uiManager.tempUserCoinText.transform;
        }
        if (tempComputerCoinTextTr == null) {
            tempComputerCoinTextTr = Core.GamePlay().uiManager.tempComputerCoinText.transform;
        }
        if (uiManager == null) {
            uiManager = Core.GamePlay().uiManager;
        }
    }

    /// <summary>
    /// Caching runs first so spritePool, uiManager and the text transforms are set before any
    /// effect uses them. Each Create*List call allocates its list only when it is null, so calling
    /// Force_Start again reuses the existing lists.
    /// </summary>
    public void Force_Start() {
        Caching();

		SetDefaultData ();

		CreateCoinEffectList ();
		CreateAddCoinList ();

        CreatePresentEffectList();
        CreateSelectedPresentIndexList();

        CreateDiamondEffectList();
        CreateAddCoinForDiamondList();

        CreateEndEffectList();
        CreateAddCoinForEndList();

        CreateBombEffectList();
        CreateCrashEffectList();

        CreateAddCoinForStealList();
        CreateStealEffectList();
        CreateShieldEffectList();

		// Ends with Force_Restart, so a fresh start also despawns any effects already held in the
		// GameData lists.
		Force_Restart ();
	}
		
	/// <summary>
	/// Despawns every queued effect and clears the amount and index lists, so the lists pair up
	/// again from index 0. Both shield flags and markers are switched off.
	/// </summary>
	public void Force_Restart() {
		TurnOffSelectEffectAll ();

		ClearAllSomethingList(GameData.coinEffectList);
		ClearAllSomethingList(GameData.addCoinList);

        ClearAllSomethingList(GameData.presentEffectList);
        ClearAllSomethingList(GameData.selectedPresentIndexList);

        ClearAllSomethingList(GameData.diamondEffectList);
        ClearAllSomethingList(GameData.addCoinForDiamondList);

        ClearAllSomethingList(GameData.endEffectList);
        ClearAllSomethingList(GameData.addCoinForEndList);

        ClearAllSomethingList(GameData.bombEffectList);

        ClearAllSomethingList(GameData.shieldEffectList);

        ClearAllSomethingList(GameData.crashEffectList);

        ClearAllSomethingList(GameData.stealEffectList);
        ClearAllSomethingList(GameData.addCoinForStealList);

        SetUserShield(false);
        SetComputerShield(false);
	}
	/// <summary>
	/// Null entries are skipped but still removed by Clear; a null list is ignored.
	/// </summary>
	void ClearAllSomethingList(List<Transform> list) {
		if (list != null) {
			for (int i = 0; i < list.Count; i++) {
				if (list [i] != null) {
                    PoolManager.Pools["GamePlayPool"].Despawn(list[i].transform);
				}
			}
			list.Clear ();
		}
	}
	/// <summary>
	/// The int lists hold amounts or board indexes, not pooled objects, so they only need clearing;
	/// unlike the Transform overload, this one requires a non-null list.
	/// </summary>
	void ClearAllSomethingList(List<int> list) {
		list.Clear ();
	}
	void ClearAllCoinEffectList() {
		ClearAllSomethingList (GameData.coinEffectList);
	}
	public void TurnOffEventTextAll() {
		eventTextRed.gameObject.SetActive (false);
		eventTextGreen.gameObject.SetActive (false);
        eventTextWhite.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides all three first so at most one color shows; a color other than RED, GREEN or WHITE
	/// leaves all of them hidden.
	/// </summary>
	public void TurnOnEventText(TextColor color) {
		TurnOffEventTextAll ();

		switch (color) {
		case TextColor.RED:
			eventTextRed.gameObject.SetActive (true);
			break;

		case TextColor.GREEN:
			eventTextGreen.gameObject.SetActive (true);
			break;

        case TextColor.WHITE:
            eventTextWhite.gameObject.SetActive(true);
            break;
        }
    }

    /// <summary>
    /// With Mark.NONE the banner shows text and hides the icon set; any other mark clears the text
    /// and shows that mark's icon and shadow pair. The button sprite follows color.
    /// </summary>
    public void TurnOnSelectEffect(TurnType turn, string text = "" , ButtonColor color = ButtonColor.BLUE, Mark mark = Mark.NONE) {
        Core.GamePlay().effectManager.TurnOffSelectEffectAll();
        selectEffect.gameObject.SetActive(true);
        
        if (mark == Mark.NONE) {
            selectEffect.transform.FindChild("Text").GetComponent<Text>().text = text;
            selectEffect.transform.FindChild("Icon_Set").gameObject.SetActive(false);
        }
        else {
            Sprite targetTextSprite = null;
            Sprite targetShadowSprite = null;
            switch (mark) {
              case Mark.HEART:
                targetTextSprite = spritePool.heart;
                targetShadowSprite = spritePool.heartShadow;
                break;
              case Mark.MUSICAL_NOTE:
                targetTextSprite = spritePool.musicalNote;
                targetShadowSprite = spritePool.musicalNoteShadow;
                break;
              case Mark.THINKING:
                targetTextSprite = spritePool.thinking;
                targetShadowSprite = spritePool.thinkingShadow;
                break;
            }
            selectEffect.transform.FindChild("Text").GetComponent<Text>().text = string.Empty;

            Transform iconSet = selectEffect.transform.FindChild("Icon_Set");
            iconSet.gameObject.SetActive(true);
            // A mark without a sprite case leaves the icons showing whatever sprites they already
            // had.
            if (targetTextSprite != null && targetShadowSprite != null) {
                iconSet.FindChild("Icon").GetComponent<Image>().sprite = targetTextSprite;
                iconSet.FindChild("IconShadow").GetComponent<Image>().sprite = targetShadowSprite;
            }
        }
        Sprite buttonSprite = null;
        switch (color) {
          case ButtonColor.BLUE:
            buttonSprite = spritePool.buttonBlue;
            break;
          case ButtonColor.GREEN:
            buttonSprite = spritePool.buttonGreen;
            break;
          case ButtonColor.PINK:
            buttonSprite = spritePool.buttonPink;
            break;
          case ButtonColor.ROSE:
            buttonSprite = spritePool.buttonRose;
            break;
          case ButtonColor.YELLOW:
            buttonSprite = spritePool.buttonYellow;
            break;
         }
        // An unmatched color keeps the button's current sprite.
        if (buttonSprite != null) {
            selectEffect.transform.FindChild("Button").GetComponent<Image>().sprite = buttonSprite;
        }
    }

	public void TurnOffSelectEffectAll() {
		selectEffect.gameObject.SetActive (false);
	}

	/// <summary>
	/// Scales are read straight from the scene objects, so this must run while they are at rest,
	/// before any pulse in AddCoinAndTweenAfter has enlarged them.
	/// </summary>
	void SetDefaultData() {
		userCoinOriScale = userCoin.transform.localScale.x;
		computerCoinOriScale = computerCoin.transform.localScale.x;
		userTotalCoinOriScale = userTotalCoin.transform.localScale.x;
		userCoinTextOriScale = Core.GamePlay ().uiManager.tempUserCoinText.transform.localScale.x;
		computerCoinTextOriScale = Core.GamePlay ().uiManager.tempComputerCoinText.transform.localScale.x;
		eventTextRedScale = eventTextRed.transform.localScale.x;
	}

    /// <summary>
    /// Each Create*List method below allocates its GameData list only when it is null, so an
    /// existing list keeps its contents until Force_Restart clears it.
    /// </summary>
    void CreateStealEffectList() {
        if (GameData.stealEffectList == null) {
            GameData.stealEffectList = new List<Transform>();
        }
    }

    /// <summary>
    /// Amounts for the steal flights, in the same order as stealEffectList.
    /// </summary>
    void CreateAddCoinForStealList() {
        if (GameData.addCoinForStealList == null) {
            GameData.addCoinForStealList = new List<int>();
        }
    }

    void CreateCrashEffectList() {
        if (GameData.crashEffectList == null) {
            GameData.crashEffectList = new List<Transform>();
        }
    }

    void CreateShieldEffectList() {
        if (GameData.shieldEffectList == null) {
            GameData.shieldEffectList = new List<Transform>();
        }
    }

    void CreateBombEffectList() {
        if (GameData.bombEffectList == null) {
            GameData.bombEffectList = new List<Transform>();
        }
    }

    void CreateEndEffectList() {
        if (GameData.endEffectList == null) {
            GameData.endEffectList = new List<Transform>();
        }
    }

    /// <summary>
    /// Amounts for the end flights, paired by index with endEffectList.
    /// </summary>
    void CreateAddCoinForEndList() {
        if (GameData.addCoinForEndList == null) {
            GameData.addCoinForEndList = new List<int>();
        }
    }

    void CreateDiamondEffectList() {
        if (GameData.diamondEffectList == null) {
            GameData.diamondEffectList = new List<Transform>();
        }
    }

    /// <summary>
    /// Amounts for the diamond coin flights, paired by index with diamondEffectList.
    /// </summary>
    void CreateAddCoinForDiamondList() {
        if (GameData.addCoinForDiamondList == null) {
            GameData.addCoinForDiamondList = new List<int>();
        }
    }   

    void CreatePresentEffectList() {
        if (GameData.presentEffectList == null) {
            GameData.presentEffectList = new List<Transform>();
        }
    }

    /// <summary>
    /// Board indexes chosen by the present and chup effects, paired by position with
    /// presentEffectList.
    /// </summary>
    void CreateSelectedPresentIndexList() {
        if (GameData.selectedPresentIndexList == null) {
            GameData.selectedPresentIndexList = new List<int>();
        }
    }

	void CreateCoinEffectList() {
		if (GameData.coinEffectList == null) {
			GameData.coinEffectList = new List<Transform> ();
		}
	}
	/// <summary>
	/// Amounts for the plain coin flights, paired by index with coinEffectList.
	/// </summary>
	void CreateAddCoinList() {
		if (GameData.addCoinList == null) {
			GameData.addCoinList = new List<int> ();
		}
	}
    /// <summary>
    /// Default scale is 1.1; the end and bomb effects pass 3 for a larger burst. The caller must
    /// queue the result in crashEffectList so it is later despawned from index 0.
    /// </summary>
    Transform CreateDefaultCrashEffect(Vector3 startPos, float scale = 1.1f) {
        Transform crashEffect = PoolManager.Pools["GamePlayPool"].Spawn("CrashEffect");
        crashEffect.transform.SetParent(effectTable);
        crashEffect.transform.localScale = new Vector3(scale, scale, scale);
        crashEffect.transform.position = startPos;
        return crashEffect;
    }
    /// <summary>
    /// Steps 1, 2 and 3 map to blue, pink and purple bombs; any other step keeps the blue default.
    /// </summary>
    void SetBombEffectImgByStepIndex(Transform effect, int step) {
        Sprite targetSprite = spritePool.blueBomb;
        switch (step) {
          case 1:
            targetSprite = spritePool.blueBomb;
            break;
          case 2:
            targetSprite = spritePool.pinkBomb;
            break;
          case 3:
            targetSprite = spritePool.purpleBomb;
            break;
        }
        effect.FindChild("Item").GetComponent<Image>().sprite = targetSprite;
    }
    Transform CreateDefaultBombEffect(Vector3 startPos) {
        Transform bombEffect = PoolManager.Pools["GamePlayPool"].Spawn("BombEffect");
        bombEffect.transform.SetParent(effectTable);
        bombEffect.transform.localScale = new Vector3(1f, 1f, 1f);
        bombEffect.transform.position = startPos;
        return bombEffect;
    }
    /// <summary>
    /// Resetting the scale matters because some flights, such as the shield, shrink their transform
    /// before being despawned and the pool hands instances out again.
    /// </summary>
    Transform CreateDefaultEffect(Vector3 startPos, string name) {
      Transform tempEffect = PoolManager.Pools["GamePlayPool"].Spawn(name);
      tempEffect.transform.SetParent(effectTable);
      tempEffect.transform.localScale = new Vector3(1f, 1f, 1f);
      tempEffect.transform.position = startPos;
      return tempEffect;
    }
    Transform CreateDefaultCoinEffect(Vector3 startPos) {
        Transform coinEffect = PoolManager.Pools["GamePlayPool"].Spawn("CoinEffect");
        coinEffect.transform.SetParent(effectTable);
        coinEffect.transform.localScale = new Vector3(1f, 1f, 1f);
        coinEffect.transform.position = startPos;
        return coinEffect;
    }
    /// <summary>
    /// Steps 1 to 5 map to blue, pink, purple, yellow and green diamonds; any other step keeps the
    /// blue default.
    /// </summary>
    void SetPresentEffectImgByStepIndex(Transform effect, int step) {
        Sprite targetSprite = spritePool.blueDiamond;
        switch (step) {
            case 1:
                targetSprite = spritePool.blueDiamond;
                break;
            case 2:
                targetSprite = spritePool.pinkDiamond;
                break;
            case 3:
                targetSprite = spritePool.purpleDiamond;
                break;
            case 4:
                targetSprite = spritePool.yellowDiamond;
                break;
            case 5:
                targetSprite = spritePool.greenDiamond;
                break;
        }
        effect.FindChild("Item").GetComponent<Image>().sprite = targetSprite;
    }
    Transform CreateDefaultPresentEffect(Vector3 startPos) {
        Transform presentEffect = PoolManager.Pools["GamePlayPool"].Spawn("PresentEffect");
        presentEffect.transform.SetParent(effectTable);
        presentEffect.transform.localScale = new Vector3(1f, 1f, 1f);
        presentEffect.transform.position = startPos;
        return presentEffect;
    }

    /// <summary>
    /// Flies one coin to the top of the player's tower. The tower slot is the coin count modulo
    /// coinTowerLength: with 23 coins and a length of 10, slot 3 is used. The amount is 1, or
    /// GameUtils.GetCoinSpec of skill "9" when the player has that skill.
    /// </summary>
    public void CreateCoinEffect(Vector3 startPos, bool isUser) {
        Vector3 destPos;
        if (isUser) {
            destPos = GameData.towerCoinUser_arr[GameData.tempCoinUser % GameDefine.coinTowerLength].position;
        }
        else {
            destPos = GameData.towerCoinComputer_arr[GameData.tempCoinComputer % GameDefine.coinTowerLength].position;
        }
        
        Transform coinEffect = CreateDefaultCoinEffect(startPos);

        Sequence mySequence = DOTween.Sequence();
        // Every coin flight uses the same duration and they start in order, so when OnComplete
        // fires, index 0 of the coin lists belongs to the flight that just landed.
        mySequence.Append (coinEffect.DOMove (destPos, GameDefine.coinEffectTweenTime, false).OnComplete (()=> CallbackForCreateCoinEffect(isUser)));
        // Inserting at time 0 runs the shake alongside the move instead of after it.
        mySequence.Insert (0f, coinEffect.DOShakeRotation (GameDefine.coinEffectTweenTime, 90, 10, 90));
                
        mySequence.Play ();

        int addCoin = 1;
        Dictionary<string, int> skillsData = null;
        if (isUser) {
            skillsData = GameData.skillsData;
        }
        else {
            skillsData = GameData.enemySkillsData;
        }

        // The chosen skills dictionary must be non-null here.
        if(skillsData.ContainsKey("9")) {
            addCoin = GameUtils.GetCoinSpec(skillsData["9"]);
        }

        // Both adds happen together so the effect and amount lists stay paired by index for the
        // callback.
        GameData.coinEffectList.Add (coinEffect);
        GameData.addCoinList.Add (addCoin);
    }
    /// <summary>
    /// parms holds the start position and whether the user cast the shield. The effect flies to
    /// that player's portrait while shrinking to 0.2, and the shield is raised once the flight time
    /// has passed.
    /// </summary>
    public IEnumerator CreateShieldEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms[0];
        bool isUser = (bool)parms[1];
        Vector3 destPos;
        if (isUser) {
            destPos = userImage.position;
        }
        else {
            destPos = computerImage.position;
        }

        Transform effect = CreateDefaultEffect(startPos, "ShieldEffect");
        effect.localScale = Vector3.one;
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(effect.DOMove(destPos, GameDefine.bombEffectTweenTime, false ));
        mySequence.Insert(0f, effect.DOScale(0.2f, GameDefine.bombEffectTweenTime));

        mySequence.Play();
        GameData.shieldEffectList.Add(effect);
        // The wait matches the tween time, so the oldest shield effect is despawned as it arrives.
        // The shield flag turns on only after this wait, so a bomb checked during the flight still
        // sees the old flag.
        yield return new WaitForSeconds(GameDefine.bombEffectTweenTime);
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.shieldEffectList[0]);
        GameData.shieldEffectList.RemoveAt(0);
        SoundEffectManager.Instance().PlayShield();
        if (isUser) {
            SetUserShield(true);
        }
        else {
            SetComputerShield(true);
        }
    }
    /// <summary>
    /// parms holds the start position, the caster flag and a step. Up to 3 board cells are picked
    /// among coins and among diamonds, cells are marked BOMB in coinSet at once, and a bomb sprite
    /// flies to each; the cell image changes when that flight lands.
    /// </summary>
    public IEnumerator CreateChupEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms[0];
        bool isUser = (bool)parms[1];
        int step = (int)parms[2];
        int count = 3;

        Vector3 crashPos = startPos;

        Transform crashEffect = CreateDefaultCrashEffect(crashPos);
        GameData.crashEffectList.Add(crashEffect);

        int[] selectNumArr_A = GameUtils.GetRandomIndexMultiBySelect(count, CoinType.COIN);
        int[] selectNumArr_B = GameUtils.GetRandomIndexMultiBySelect(count, CoinType.DIAMOND);

        int[] selectNumArr = null;

        // The longer pick wins, coins on a tie; if neither kind returns cells, selectNumArr stays
        // null and the else branch only waits one gap.
        if(selectNumArr_A == null && selectNumArr_B != null) {
            selectNumArr = selectNumArr_B;
        }
        else if(selectNumArr_B == null && selectNumArr_A != null) {
            selectNumArr = selectNumArr_A;    
        }
        else if(selectNumArr_A != null && selectNumArr_B != null) {
            if(selectNumArr_A.Length >= selectNumArr_B.Length) {
                selectNumArr = selectNumArr_A;
            }
            else {
                selectNumArr = selectNumArr_B;
            }
        }

        if (selectNumArr != null) {
            for (int i = 0; i < selectNumArr.Length; i++) {
                SoundEffectManager.Instance().PlaySoundPresent();

                Grid grid = GameData.map_grid_arr[selectNumArr[i]];
                Vector3 destPos = GameUtils.GetPosByGrid(grid.i, grid.j);

                // The type changes before the flight lands, so board logic already sees a bomb
                // while the image still shows the old item.
                GameData.coinSet[selectNumArr[i]].type = CoinType.BOMB;

                Transform effect = CreateDefaultBombEffect(startPos);
                SetBombEffectImgByStepIndex(effect, step);

                Sequence mySequence = DOTween.Sequence();
                // CallbackForCreateChupEffect pops presentEffectList and selectedPresentIndexList
                // from index 0, which relies on these equal-length flights landing in spawn order.
                mySequence.Append(effect.DOLocalMove(destPos, GameDefine.presentEffectTweenTime, false).OnComplete(() => CallbackForCreateChupEffect(step)));
                mySequence.Insert(0f, effect.DOShakeScale(GameDefine.presentEffectTweenTime, 1f, 10, 90));

                mySequence.Play();

                // These queues are shared with CreatePresentEffect_Coroutine.
                GameData.presentEffectList.Add(effect);
                GameData.selectedPresentIndexList.Add(selectNumArr[i]);
                yield return new WaitForSeconds(GameDefine.presentEffectGapTime);
            }
        }
        else {
            yield return new WaitForSeconds(GameDefine.presentEffectGapTime);
        }

        // Removes the oldest crash burst, which is the one spawned here as long as crash bursts
        // finish in the order they started.
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
        GameData.crashEffectList.RemoveAt(0);
    }
    /// <summary>
    /// Shows a crash burst while GameFlowManager.ShuffleItem_Coroutine runs, and removes it once
    /// that coroutine completes.
    /// </summary>
    public IEnumerator CreateShuffleEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms[0];
        bool isUser = (bool)parms[1];

        Vector3 crashPos = startPos;

        Transform crashEffect = CreateDefaultCrashEffect(crashPos);
        GameData.crashEffectList.Add(crashEffect);
        SoundEffectManager.Instance().PlayShuffle();
        yield return StartCoroutine(Core.GamePlay().gameFlowManager.ShuffleItem_Coroutine());

        PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
        GameData.crashEffectList.RemoveAt(0);
    }
    /// <summary>
    /// Works like the chup effect, but picks only coin cells, turns them into DIAMOND and flies a
    /// diamond sprite colored by step.
    /// </summary>
    public IEnumerator CreatePresentEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms [0];
        bool isUser = (bool)parms [1];
        int step = (int)parms [2];

        int count = 3;
        Vector3 crashPos = startPos;

        Transform crashEffect = CreateDefaultCrashEffect(crashPos);
        GameData.crashEffectList.Add(crashEffect);

        int[] selectNumArr = GameUtils.GetRandomIndexMultiBySelect(count, CoinType.COIN);

        if (selectNumArr != null) {
            for (int i = 0; i < selectNumArr.Length; i++) {
                SoundEffectManager.Instance().PlaySoundPresent();
                
                Grid grid = GameData.map_grid_arr[selectNumArr[i]];
                Vector3 destPos = GameUtils.GetPosByGrid(grid.i, grid.j);

                GameData.coinSet[selectNumArr[i]].type = CoinType.DIAMOND;

                Transform effect = CreateDefaultPresentEffect(startPos);
                SetPresentEffectImgByStepIndex(effect, step);

                Sequence mySequence = DOTween.Sequence();
                mySequence.Append(effect.DOLocalMove(destPos, GameDefine.presentEffectTweenTime, false).OnComplete(()=> CallbackForCreatePresentEffect(step)));
                mySequence.Insert(0f, effect.DOShakeScale(GameDefine.presentEffectTweenTime, 1f, 10, 90));

                mySequence.Play();

                GameData.presentEffectList.Add(effect);
                GameData.selectedPresentIndexList.Add(selectNumArr[i]);
                yield return new WaitForSeconds(GameDefine.presentEffectGapTime);
            }
        }
        else {
            yield return new WaitForSeconds(GameDefine.presentEffectGapTime);
        }

        PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
        GameData.crashEffectList.RemoveAt(0);
    }

    /// <summary>
    /// Sprays count coins from startPos; each rises to a random upper point, shakes, then flies to
    /// the player's tower, and each landing credits 1 coin through CallbackForCreateDiamondEffect.
    /// </summary>
    public IEnumerator CreateDiamondEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms [0];
        bool isUser = (bool)parms [1];
        int step = (int)parms [2];
        // Ten coins are used when the player lacks the matching skill.
        int count = 10;

        int index = 0;
        // Steps 1 to 5 map to skill keys "0" to "4" and step -1 to key "8"; any other step keeps
        // key "0".
        switch (step)
        {
          case 1:
              index = 0;
              break;
          case 2:
              index = 1;
              break;
          case 3:
              index = 2;
              break;
          case 4:
              index = 3;
              break;
          case 5:
              index = 4;
              break;
          case -1:
              index = 8;
              break;
        }

        Dictionary<string, int> skills = null;
        if (isUser) {
          skills = GameData.skillsData;
        } else {
          skills = GameData.enemySkillsData;
        }
        // For key 8 the count is a random share of gameFee: with gameFee 100 and level 2 the ratio
        // is 0.06, so Random.Range gets bounds near 16 and 56, after int truncation, with the
        // upper bound excluded.
        if (index == 8) {
            if (skills.ContainsKey(index.ToString())) {
                int level = skills[index.ToString()];
                float ratio = 0.03f * level;
                count = UnityEngine.Random.Range((int)(GameData.gameFee * (0.1f + ratio)), (int)(GameData.gameFee * (0.5f + ratio)));
            }
        }
        else {
            if (skills.ContainsKey(index.ToString())) {
                count = GameUtils.GetDiamondSpec(step, skills[index.ToString()]);
            }
        }

        // The gap shrinks as step grows; step 2 halves diamondEffectGapTime, and step also serves
        // as the divisor.
        GameData.selectedDiamondEffectGapTime = GameDefine.diamondEffectGapTime / step;

        Vector3 crashPos = startPos;
        Transform crashEffect = CreateDefaultCrashEffect(crashPos);
        GameData.crashEffectList.Add(crashEffect);

        SoundEffectManager.Instance().PlaySoundDiamond();

        // The destination is recomputed on each pass from the current coin count, because earlier
        // coins may already have landed and raised the tower.
        for (int i = 0; i < count; i++) {
            Vector3 destPos;
            if (isUser) {
                destPos = GameData.towerCoinUser_arr[GameData.tempCoinUser % GameDefine.coinTowerLength].position;
            } else {
                destPos = GameData.towerCoinComputer_arr[GameData.tempCoinComputer % GameDefine.coinTowerLength].position;
            }

            Transform coinEffect = CreateDefaultCoinEffect(startPos);

            Sequence mySequence = DOTween.Sequence();
            Vector2 randomPos = GameUtils.GetUpsideRandomPos();
            // The coin rises for the 80% time and then shakes for the 20% time before the final
            // move.
            mySequence.Append(coinEffect.DOMove(new Vector3(randomPos.x, randomPos.y, 0), GameDefine.diamondEffectTweenTime80per, false));
            mySequence.Insert(0f, coinEffect.DOShakeRotation(GameDefine.diamondEffectTweenTime80per, 90, 10, 90));
            mySequence.Append(coinEffect.DOShakeRotation(GameDefine.diamondEffectTweenTime20per, 90, 10, 90));
            mySequence.Append(coinEffect.DOMove(destPos, GameDefine.diamondEffectTweenTime80per, false).OnComplete (() => CallbackForCreateDiamondEffect(isUser)));
            // This shake is placed at diamondEffectTweenTime, so it overlaps the final flight to
            // the tower.
            mySequence.Insert(GameDefine.diamondEffectTweenTime, coinEffect.DOShakeRotation(GameDefine.diamondEffectTweenTime, 90, 10, 90));

            mySequence.Play ();

            GameData.diamondEffectList.Add (coinEffect);
            GameData.addCoinForDiamondList.Add (1);

            yield return new WaitForSeconds(GameData.selectedDiamondEffectGapTime);
        }

        PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
        GameData.crashEffectList.RemoveAt(0);
    }

    /// <summary>
    /// Sends every queued end coin to the total coin display; each landing pops one entry through
    /// CallbackForCreateEndEffect, which adds its amount as GAME_END_2. bigWinCoin starts from the
    /// saved coin count, so the displayed total counts up from that value.
    /// </summary>
    public IEnumerator CreateGameEndFinalEffect_Coroutine() {
		// The lists are copied because the landing callbacks remove entries from them while this
		// loop is still yielding.
		Transform[] effectArr = GameData.endEffectList.ToArray ();
        int[] coinArr = GameData.addCoinForEndList.ToArray();
        Vector3 destPos = userTotalCoin.FindChild("Coin").FindChild("MaskCoin").position;

        int gapCount = 0;
        gapCountForEnd2 = 0;
        GameData.bigWinCoin = LocalDataManager.Load_COIN();
        for (int i = 0; i < effectArr.Length; i++) {
            Transform coinEffect = effectArr [i];

            Sequence mySequence = DOTween.Sequence ();
            mySequence.Append (coinEffect.DOMove (destPos, GameDefine.endEffectTweenTime, false).OnComplete (()=> CallbackForCreateEndEffect(true)));
            // The shake starts at endEffectTweenTime, just as the move ends.
            mySequence.Insert(GameDefine.endEffectTweenTime, coinEffect.DOShakeRotation(GameDefine.endEffectTweenTime, 90, 10, 90));

            mySequence.Play ();

            int coin = coinArr[i];
            // Starts five tweens per frame to spread the work; 50 queued coins take 10 frames to
            // launch.
            gapCount++;
            if (gapCount >= 5) {
                gapCount = 0;
                yield return null;
            }
        }
    }
    /// <summary>
    /// The big win multiplies tempCoinWin by bigWinRound and spreads it over at most 50 coins per
    /// round. For example, a win of 30 with bigWinRound 2 gives 60 coins: countBigWin = min(100,
    /// 60) = 60, with 1 coin per flight. A zero win still runs one flight of 0 so the end sequence
    /// plays.
    /// </summary>
    public IEnumerator CreateGameEndBigWinEffect_Coroutine() {
        int bigWinRound = GameData.bigWinRound;
        GameData.selectedEndEffectGapTime = GameDefine.endEffectGapTime;
        if (bigWinRound > 0) {
            gapCountForCoinCreate = 0;
            int countBigWin = 50 * bigWinRound;
            int coinBigWin = GameData.tempCoinWin * bigWinRound;
            if (coinBigWin < countBigWin) {
                countBigWin = coinBigWin;
            }
            if (countBigWin == 0) {
                countBigWin = 1;
            }
            int addCoinBigWin = coinBigWin / countBigWin;
            int addCoinBigWinRemainder = coinBigWin % countBigWin;
            float stayTimeForBigWin = GameData.selectedEndEffectGapTime * countBigWin;

            for (int i = 0; i < countBigWin; i++)
            {
                int ranDir = UnityEngine.Random.Range(0,4);
                Vector2 randomPosBigwin = GameUtils.GetRandomPosForBigWin(ranDir);
                Vector3 startPos = new Vector3(randomPosBigwin.x, randomPosBigwin.y, 0);
                // The last flight carries the remainder so the amounts add up to coinBigWin: 130
                // coins over 100 flights gives 1 each, and the last carries 1+30=31.
                if (i == countBigWin - 1)
                {
                    addCoinBigWin += addCoinBigWinRemainder;
                }

                gapCountForCoinCreate++;
                if (gapCountForCoinCreate >= 2)
                {
                    gapCountForCoinCreate = 0;
                    SoundEffectManager.Instance().PlayCoinCreate();
                }

                Transform coinEffect = CreateDefaultCoinEffect(startPos);

                Sequence mySequence = DOTween.Sequence();
                Vector2 randomPos = GameUtils.GetRandomPosWide(ranDir);
                mySequence.Append(coinEffect.DOMove(new Vector3(randomPos.x, randomPos.y, 0), GameDefine.bigwinEffectTweenTime, false));
                mySequence.Insert(0f, coinEffect.DOShakeRotation(GameDefine.bigwinEffectTweenTime, 90, 10, 90));
                // Each coin keeps shaking for the whole batch's spawn time plus one tween, so
                // early coins are still moving when the last one appears.
                mySequence.Append(coinEffect.DOShakeRotation(stayTimeForBigWin + GameDefine.bigwinEffectTweenTime, 90, 10, 90));

                mySequence.Play();

                // GAME_END credits tempCoinWin straight away, and the same amount is queued in
                // addCoinForEndList for the GAME_END_2 transfer when the final effect lands it.
                AddCoinAndTweenAfter (addCoinBigWin, true, CoinType.GAME_END);

                GameData.endEffectList.Add(coinEffect);
                GameData.addCoinForEndList.Add(addCoinBigWin);

                yield return new WaitForSeconds(GameData.selectedEndEffectGapTime);
            }
        }

        yield return null;
    }
    /// <summary>
    /// Empties the user's table coins in at most 50 flights, moving each flight's amount out of
    /// tempCoinUser and, through GAME_END, into tempCoinWin. For example, 123 coins give 50 flights
    /// of 2, and the last carries 2+23=25.
    /// </summary>
    public IEnumerator CreateGameEndEffect_Coroutine(bool isUser) {
        int limitStack = 50;
        int countUser = limitStack;
        if(GameData.tempCoinUser < limitStack) {
            countUser = GameData.tempCoinUser;
        }
        // A zero balance still runs one flight of 0, which gives the end lists an entry.
        if (countUser == 0) {
            countUser = 1;
        }
        int addCoinUser = GameData.tempCoinUser / countUser;
        int addCoinUserRemainder = GameData.tempCoinUser % countUser;
        float stayTimeForUser = GameDefine.endEffectGapTime * countUser;
        if (isUser) {
            Vector3 destPos = userTotalCoin.FindChild("Coin").FindChild("MaskCoin").position;
        }
        Vector3 startPos = userCoin.position;
        Vector3 crashPos = startPos;
        // Scale 3 gives a larger burst over the user's coin pile; it is removed after all flights
        // are spawned.
        Transform crashEffect = CreateDefaultCrashEffect(crashPos, 3f);
        GameData.crashEffectList.Add(crashEffect);

        for (int i = 0; i < countUser; i++) {
            if (i == countUser - 1) {
                addCoinUser += addCoinUserRemainder;
            }
            // Subtracting before reading the tower slot makes each coin leave from the new top of
            // the tower.
            GameData.tempCoinUser -= addCoinUser;
            Core.GamePlay().uiManager.DisplayTempUserCoinText();
            Core.GamePlay().uiManager.DisplayTowerCoinUserImg();
            Core.GamePlay().uiManager.DisplayTowerBagUserImg();

            startPos = GameData.towerCoinUser_arr[GameData.tempCoinUser % GameDefine.coinTowerLength].position;
            Transform coinEffect = CreateDefaultCoinEffect(startPos);

            gapCountForCoinCreate++;
            if (gapCountForCoinCreate >= 2) {
                gapCountForCoinCreate = 0;
                SoundEffectManager.Instance().PlayCoinCreate();
            }

            Sequence mySequence = DOTween.Sequence ();
            Vector2 randomPos = GameUtils.GetRandomPos();
            mySequence.Append(coinEffect.DOMove(new Vector3(randomPos.x, randomPos.y, 0), GameDefine.endEffectTweenTime, false));
            mySequence.Insert(0f, coinEffect.DOShakeRotation(GameDefine.endEffectTweenTime, 90, 10, 90));
            // Coins keep shaking for the whole spawn span plus four tween times, so they stay on
            // screen until the final effect collects them.
            mySequence.Append(coinEffect.DOShakeRotation(stayTimeForUser + GameDefine.endEffectTweenTime * 4f, 90, 10, 90));

            mySequence.Play ();

            // With isUser false, GAME_END adds nothing to tempCoinWin, but the amount has already
            // left tempCoinUser and is still queued.
            AddCoinAndTweenAfter (addCoinUser, isUser, CoinType.GAME_END);

            GameData.endEffectList.Add (coinEffect);
            GameData.addCoinForEndList.Add (addCoinUser);

            yield return new WaitForSeconds(GameDefine.endEffectGapTime);
        }
        
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
        GameData.crashEffectList.RemoveAt(0);
    }

    /// <summary>
    /// Flies a bomb at the opponent: to the opponent's portrait when their shield is up, otherwise
    /// to their coin text. After the flight, a raised shield absorbs the bomb and is lowered;
    /// otherwise the opponent's coins are stolen through StealEffect_Coroutine.
    /// </summary>
    public IEnumerator CreateBombEffect_Coroutine(object[] parms) {
        Vector3 startPos = (Vector3)parms [0];
        bool isUser = (bool)parms [1];
        int step = (int)parms [2];

        Vector3 destPos;
        if (isUser) {
            // Shield state is read here to aim the bomb and read again after the flight to decide
            // the outcome, so a shield raised mid-flight still blocks a bomb aimed at the coin
            // text.
            if (GameData.isComputerShieldOn) {
                destPos = computerImage.position;
            }
            else {
                destPos = Core.GamePlay().uiManager.tempComputerCoinText.transform.position;
            }
        }
        else {
            if (GameData.isUserShieldOn) {
                destPos = userImage.position;
            }
            else {
                destPos = Core.GamePlay().uiManager.tempUserCoinText.transform.position;
            }
        }

        Transform effect = CreateDefaultBombEffect(startPos);
        SetBombEffectImgByStepIndex(effect, step);

        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(effect.DOMove(destPos, GameDefine.bombEffectTweenTime, false));
        mySequence.Insert(0f, effect.DOShakeScale(GameDefine.bombEffectTweenTime, 1f, 10, 90));

        mySequence.Play();
        GameData.bombEffectList.Add(effect);
        
        // The wait matches the tween time, so the oldest bomb is despawned as it arrives.
        yield return new WaitForSeconds(GameDefine.bombEffectTweenTime);
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.bombEffectList[0]);
        GameData.bombEffectList.RemoveAt(0);

        bool skip = false;
        if (isUser && GameData.isComputerShieldOn)
        {
            SetComputerShield(false);
            skip = true;
        }
        else if (!isUser && GameData.isUserShieldOn)
        {
            SetUserShield(false);
            skip = true;
        }

        if (!skip)
        {
            Vector3 crashPos;
            if (isUser)
            {
                crashPos = computerCoin.position;
            }
            else
            {
                crashPos = userCoin.position;
            }

            Transform crashEffect = CreateDefaultCrashEffect(crashPos, 3);

            GameData.crashEffectList.Add(crashEffect);
            object[] sendParms = new object[] {
			  isUser,
			  step
			};

            // Returns once all steal flights are spawned; the burst is then removed while the
            // coins may still be in the air.
            yield return StartCoroutine(StealEffect_Coroutine(sendParms));
            PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
            GameData.crashEffectList.RemoveAt(0);

            // Polls once per second until every steal amount has been credited, so this coroutine
            // ends only after the stolen coins have landed.
            while (GameData.addCoinForStealList.Count != 0)
            {
                yield return new WaitForSeconds(1f);
            }
        }
        else
        {
            Vector3 crashPos;
            if (isUser)
            {
                crashPos = computerImage.position;
            }
            else
            {
                crashPos = userImage.position;
            }

            Transform crashEffect = CreateDefaultCrashEffect(crashPos, 3);

            GameData.crashEffectList.Add(crashEffect);

            SoundEffectManager.Instance().PlaySoundBomb();

            // A blocked bomb only shows the burst and plays the sound for one second.
            yield return new WaitForSeconds(1f);
            PoolManager.Pools["GamePlayPool"].Despawn(GameData.crashEffectList[0]);
            GameData.crashEffectList.RemoveAt(0);
        }
    }
    /// <summary>
    /// Moves a share of the victim's coins to the attacker in up to 15+5*step flights, which is 20,
    /// 25 or 30 for steps 1 to 3. The share ratio is 0.14+0.03*step unless the attacker has skill
    /// key 4+step, in which case GetBombSpec sets it.
    /// </summary>
    public IEnumerator StealEffect_Coroutine(object[] parms) {
        bool isUser = (bool)parms [0];
        int step = (int)parms [1];
        int count = 15 + 5 * step;

        Dictionary<string, int> skills = null;
        if (isUser) {
            skills = GameData.skillsData;
        } else {
            skills = GameData.enemySkillsData;
        }

        int index = 4 + step;
        float ratio = 0.14f + 0.03f * step;
        if (skills.ContainsKey(index.ToString())) {
            ratio = GameUtils.GetBombSpec(step, skills[index.ToString()]);
        }

        SoundEffectManager.Instance().PlaySoundBomb();
        SoundEffectManager.Instance().PlaySoundDiamond();

        Vector3 startPos, destPos, randomPos;
        int addCoin, addCoinRemainder;
        if (isUser) {
            // The flight count is capped by the stolen total: if the share comes to 34 with a
            // count of 20, each flight carries 1 and the last carries 1+14=15. A share of 0 still
            // runs one flight of 0.
            if ((int)(GameData.tempCoinComputer * ratio) < count) { count = (int)(GameData.tempCoinComputer * ratio); }
            if (count == 0) {
                count = 1;
            }
            startPos = GameData.towerCoinComputer_arr[GameData.tempCoinComputer % GameDefine.coinTowerLength].position;
            destPos = GameData.towerCoinUser_arr[GameData.tempCoinUser % GameDefine.coinTowerLength].position;
            addCoin = (int)(GameData.tempCoinComputer * ratio) / count;
            addCoinRemainder = (int)(GameData.tempCoinComputer * ratio) % count;
        } else {
            if ((int)(GameData.tempCoinUser * ratio) < count) { count = (int)(GameData.tempCoinUser * ratio); }
            if (count == 0) {
                count = 1;
            }
            destPos = GameData.towerCoinComputer_arr[GameData.tempCoinComputer % GameDefine.coinTowerLength].position;
            startPos = GameData.towerCoinUser_arr[GameData.tempCoinUser % GameDefine.coinTowerLength].position;
            addCoin = (int)(GameData.tempCoinUser * ratio) / count;
            addCoinRemainder = (int)(GameData.tempCoinUser * ratio) % count;
        }

        // More than 20 flights switch to the faster gap.
        if (count <= 20) {
            GameData.selectedStealEffectGapTime = GameDefine.stealEffectGapTime;
        } else {
            GameData.selectedStealEffectGapTime = GameDefine.stealEffectFastGapTime;
        }


        // stayTime is the whole spawn span, so every coin hovers until roughly the last one has
        // appeared before flying to the attacker.
        float stayTime = GameData.selectedStealEffectGapTime * count;
        for (int i = 0; i < count; i++) {
            Transform coinEffect = CreateDefaultCoinEffect(startPos);

            if (i == count - 1) {
                addCoin += addCoinRemainder;
            }

            if (isUser) {
                // The victim loses each amount when its flight spawns, while the attacker gains it
                // only on landing through CallbackForStealEffect.
                GameData.tempCoinComputer -= addCoin;
                Core.GamePlay().uiManager.DisplayTempComputerCoinText();
                Core.GamePlay().uiManager.DisplayTowerCoinComputerImg();
                Core.GamePlay().uiManager.DisplayTowerBagComputerImg();
            } else {
                GameData.tempCoinUser -= addCoin;
                Core.GamePlay().uiManager.DisplayTempUserCoinText();
                Core.GamePlay().uiManager.DisplayTowerCoinUserImg();
                Core.GamePlay().uiManager.DisplayTowerBagUserImg();
            }

            Sequence mySequence = DOTween.Sequence();
            randomPos = GameUtils.GetUpsideRandomPos();
            mySequence.Append(coinEffect.DOMove(new Vector3(randomPos.x, randomPos.y, 0), GameDefine.stealEffectTweenTime, false));
            mySequence.Insert(0f, coinEffect.DOShakeRotation(GameDefine.stealEffectTweenTime, 90, 10, 90));
            mySequence.Append(coinEffect.DOShakeRotation(stayTime, 90, 10, 90));
            mySequence.Append(coinEffect.DOMove(destPos, GameDefine.stealEffectTweenTime, false).OnComplete(() => CallbackForStealEffect(isUser)));

            // This shake begins after the hover and runs alongside the final move.
            mySequence.Insert(stayTime + GameDefine.stealEffectTweenTime, coinEffect.DOShakeRotation(stayTime + GameDefine.stealEffectTweenTime, 90, 10, 90));
            mySequence.Play();

            GameData.stealEffectList.Add(coinEffect);
            GameData.addCoinForStealList.Add(addCoin);

            yield return new WaitForSeconds(GameData.selectedStealEffectGapTime);
        }
        // A short pause after the last spawn before the bomb coroutine removes its burst.
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Pops the oldest present flight and its board index together and redraws that cell as a bomb
    /// of the given step.
    /// </summary>
    void CallbackForCreateChupEffect(int step) {
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.presentEffectList[0]);
        GameData.presentEffectList.RemoveAt(0);
        Core.GamePlay().mapSetter.SetCoinTo(CoinType.BOMB, GameData.coinSet[GameData.selectedPresentIndexList[0]], step);
        GameData.selectedPresentIndexList.RemoveAt(0);
    }

    /// <summary>
    /// Same pairing as the chup callback, but the cell is redrawn as a diamond.
    /// </summary>
    void CallbackForCreatePresentEffect(int step) {
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.presentEffectList[0]);
        GameData.presentEffectList.RemoveAt(0);
        Core.GamePlay().mapSetter.SetCoinTo(CoinType.DIAMOND, GameData.coinSet[GameData.selectedPresentIndexList[0]], step);
        GameData.selectedPresentIndexList.RemoveAt(0);
    }

    /// <summary>
    /// The final effect always passes true, so the amount goes to bigWinCoin through GAME_END_2.
    /// </summary>
    void CallbackForCreateEndEffect(bool isUser) {
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.endEffectList[0]);
        GameData.endEffectList.RemoveAt(0);

        int add = GameData.addCoinForEndList[0];
        GameData.addCoinForEndList.RemoveAt(0);

        AddCoinAndTweenAfter (add, isUser, CoinType.GAME_END_2);
    }

    /// <summary>
    /// Pops index 0 of the effect and amount lists together; this relies on landings arriving in
    /// spawn order so the amount matches the flight that landed.
    /// </summary>
    void CallbackForCreateDiamondEffect(bool isUser) {
          PoolManager.Pools["GamePlayPool"].Despawn(GameData.diamondEffectList[0]);
          GameData.diamondEffectList.RemoveAt(0);

          int add = GameData.addCoinForDiamondList[0];
          GameData.addCoinForDiamondList.RemoveAt(0);

          AddCoinAndTweenAfter (add, isUser, CoinType.DIAMOND);
    }

    void CallbackForCreateCoinEffect(bool isUser) {
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinEffectList[0]);
        GameData.coinEffectList.RemoveAt(0);

        int add = GameData.addCoinList[0];
        GameData.addCoinList.RemoveAt(0);

        AddCoinAndTweenAfter (add, isUser, CoinType.COIN);
    }
    /// <summary>
    /// The amount goes to the attacker, since isUser is the bomb owner captured when the flight was
    /// spawned.
    /// </summary>
    void CallbackForStealEffect(bool isUser) {
        PoolManager.Pools["GamePlayPool"].Despawn(GameData.stealEffectList[0]);
        GameData.stealEffectList.RemoveAt(0);

        int add = GameData.addCoinForStealList[0];
        GameData.addCoinForStealList.RemoveAt(0);

        AddCoinAndTweenAfter (add, isUser, CoinType.STEAL);
    }

    /// <summary>
    /// Writes the GameData flag that the bomb logic reads, and mirrors it on the shield marker.
    /// </summary>
    public void SetUserShield(bool on) {
        GameData.isUserShieldOn = on;
        if(GameData.isUserShieldOn) {
            userShield.SetActive(true);
        }
        else {
            userShield.SetActive(false);
        }
    }
    public void SetComputerShield(bool on) {
        GameData.isComputerShieldOn = on;
        if(GameData.isComputerShieldOn) {
            computerShield.SetActive(true);
        }
        else {
            computerShield.SetActive(false);
        }       
    }
    /// <summary>
    /// Routes an amount by coinType: GAME_END adds to the user's win total, GAME_END_2 adds to
    /// bigWinCoin, and every other type credits the player's table tally, refreshes its text and
    /// tower images and plays the coin sound.
    /// </summary>
    void AddCoinAndTweenAfter(int addCoin, bool isUser, CoinType coinType) {
		Transform target = null;
		int index = 1;
		if (coinType != CoinType.GAME_END && coinType != CoinType.GAME_END_2) {
			if (isUser) {
				GameData.tempCoinUser += addCoin;
				uiManager.DisplayTempUserCoinText ();
				uiManager.DisplayTowerCoinUserImg ();
				uiManager.DisplayTowerBagUserImg ();

				target = tempUserCoinTextTr;
				index = 1;
			} else {
				GameData.tempCoinComputer += addCoin;
				uiManager.DisplayTempComputerCoinText ();
				uiManager.DisplayTowerCoinComputerImg ();
				uiManager.DisplayTowerBagComputerImg ();

				target = tempComputerCoinTextTr;
				index = 2;
			}

            SoundEffectManager.Instance().PlaySoundCoin();
		} else if (coinType == CoinType.GAME_END) {
			// For the computer, GAME_END changes nothing.
			if (isUser) {
				GameData.tempCoinWin += addCoin;
				// The "#,###" format turns 0 into an empty string, so a zero win shows no text.
				eventTextRed.GetComponent<Text> ().text = GameData.tempCoinWin.ToString("#,###");
				target = null;
			}
		} else if (coinType == CoinType.GAME_END_2) {
			GameData.bigWinCoin += addCoin;
            uiManager.DisplayCoinTextForBigWin();

            target = userTotalCoin;
			index = 3;

            // Plays the coin sound on every tenth landing so a long stream of coins does not flood
            // the audio.
            gapCountForEnd2++;
            if(gapCountForEnd2 >= 10) {
                gapCountForEnd2 = 0;
                SoundEffectManager.Instance().PlaySoundCoin();
            }

		}

		// Only COIN landings pulse their target; an original scale of 1 grows to 1.1 and shrinks
		// back, each half taking coinEffectGapTime_Half.
		if (target != null && coinType == CoinType.COIN) {
			float gapTime = 0.1f;
            gapTime = GameDefine.coinEffectGapTime_Half;
            float ori = 1;
			if (index == 1) {
				ori = userCoinTextOriScale;
			} else if (index == 2) {
				ori = computerCoinTextOriScale;
			} else if (index == 3) {
                ori = userTotalCoinOriScale;
			}

			float enlargedScale = ori + ori * 0.1f;
			Sequence mySequence = DOTween.Sequence ();
			mySequence.Append (target.DOScale (enlargedScale, gapTime));
			mySequence.Append (target.DOScale (ori, gapTime));

			mySequence.Play ();
		}
	}
}
