/*
 * Builds and tears down the game board: a numbered path of tiles 1..row*column, with one pooled
 * piece per tile, stored in GameData.tileSet and GameData.coinSet with index 0 left empty.
 * Force_Start caches the sprite pool and lays out the tiles with their pipe arrows. It then runs a
 * coroutine that fills each index from fixed placement arrays or weighted random draws and flies
 * each piece in from the total-coin display. DecreaseCoin_Coroutine removes pieces from the top
 * index GameData.gameMax downward, playing an effect for each type, and asks the flow manager to
 * check for a winner when it reaches an empty slot. The select-bound methods tint the arrows of
 * the tiles about to be taken, and RefreshTile moves the pink highlight to the current top tile.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Board state lives in GameData static fields rather than in this component; the instance holds
/// only scene parents, the cached sprite pool and the last select-bound snapshot.
/// </summary>
public class MapSetter : MonoBehaviour
{
    /// <summary>
    /// Parent for spawned tiles; positions from GameUtils.GetPosByIndex are applied as local
    /// positions under it.
    /// </summary>
    public Transform tableGrid;
    /// <summary>
    /// Parent for spawned coins. StartMove tweens coins to GetPosByIndex local positions under this
    /// transform, the same values the tiles use under tableGrid.
    /// </summary>
    public Transform coinGrid;
    public Transform table;


    public Sprite coinSpr;
    public Sprite diamondSpr;

    /// <summary>
    /// Snapshot taken by ShowSelectBound, so DarkenSelectBound recolors the same tiles even if
    /// GameData.gameMax changes in between.
    /// </summary>
    int gameMaxForShowSelectBound;
    int countForShowSelectBound;
    bool isUserSelectBound;


    /// <summary>
    /// Cached from Core.GamePlay() by Caching. SetCoinTo (non-COIN types), both tile sprite setters
    /// and CreateDefaultTile read it, so Caching must run before any board is built.
    /// </summary>
    SpritePool spritePool;



    /// <summary>
    /// Order matters: the pool is cached before tiles are styled, and the coin coroutine is
    /// yielded, so the caller resumes only after every piece has been spawned.
    /// </summary>
    public IEnumerator Force_Start()
    {


        Caching();



        CreateTileTable();


        yield return StartCoroutine(CreateCoinTable_Coroutine());

    }

    void Caching()
    {
        if (spritePool == null)
        {
            // Assigned only once; later calls keep the first pool they saw.
            spritePool = Core.GamePlay().spritePool;

        }

    }

    /// <summary>
    /// Does not call Caching, so it relies on Force_Start having run first. Every tile and coin is
    /// despawned, then the board is rebuilt from scratch, which allocates new tileSet and coinSet
    /// arrays and resets GameData.gameMax.
    /// </summary>
    public IEnumerator Force_Restart()
    {


        ClearAllTiles();
        ClearAllCoins();


        CreateTileTable();

        yield return StartCoroutine(CreateCoinTable_Coroutine());

    }

    /// <summary>
    /// Despawns everything but leaves GameData.gameMax and the array sizes as they were; slots are
    /// only nulled in place.
    /// </summary>
    public void Force_End()
    {
        ClearAllTiles();
        ClearAllCoins();
    }

    /// <summary>
    /// Takes up to count pieces off the top of the board, one at a time from index GameData.gameMax
    /// downward, yielding on each piece's effect so removals play in sequence. Every typed branch
    /// nulls the slot and decrements gameMax. Slot 0 of coinSet is never filled, so once gameMax
    /// reaches 0 the null check stops the loop and calls CheckWinner; isClearChecked keeps that
    /// call from being made twice. Example: gameMax 2, count 3 removes slots 2 and 1, then finds
    /// slot 0 empty and breaks.
    /// </summary>
    public IEnumerator DecreaseCoin_Coroutine(int count, bool isUser)
    {
        bool isClearChecked = false;
        // With count 0 or less nothing is removed, but a board whose top slot is already empty
        // still gets the winner check in the else branch.
        if (count > 0)
        {

            for (int i = 0; i < count; i++)
            {
                // Stays 0 unless the COIN branch sets it; the other branches wait on their own
                // effect coroutines or tween times instead.
                float deleyTime = 0.0f;
                if (GameData.coinSet[GameData.gameMax] != null)
                {
                    if (GameData.coinSet[GameData.gameMax].type == CoinType.COIN)
                    {
                        // The coin effect is started without waiting; the gap time below only
                        // spaces consecutive removals apart.
                        Core.GamePlay().effectManager.CreateCoinEffect(GameData.coinSet[GameData.gameMax].transform.position, isUser);
                        deleyTime = GameDefine.coinEffectGapTime;

                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);

                        GameData.coinSet[GameData.gameMax] = null;


                        GameData.gameMax--;

                        yield return new WaitForSeconds(deleyTime);
                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.SHIELD)
                    {
                        // Position and side are captured into parms before Despawn, because the
                        // shield effect coroutine runs only after the piece has been removed.
                        object[] parms = new object[2] { GameData.coinSet[GameData.gameMax].transform.position, isUser };


                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;


                        GameData.gameMax--;

                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateShieldEffect_Coroutine(parms));

                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.CHUP)
                    {
                        // Unlike SHIELD, the chup effect plays while the piece is still on the
                        // board, and the piece is despawned only after that coroutine finishes.
                        // Its step is passed as the third parameter.
                        object[] parms = new object[3] { GameData.coinSet[GameData.gameMax].transform.position, isUser, GameData.coinSet[GameData.gameMax].step };

                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateChupEffect_Coroutine(parms));

                        
                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;


                        GameData.gameMax--;

                        // Extra pause after removal, so the next removal starts
                        // presentEffectTweenTime later.
                        yield return new WaitForSeconds(GameDefine.presentEffectTweenTime);

                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.CANDY)
                    {
                        // Candy pieces use the present effect, again played before the piece is
                        // despawned.
                        object[] parms = new object[3] { GameData.coinSet[GameData.gameMax].transform.position, isUser, GameData.coinSet[GameData.gameMax].step };


                        yield return StartCoroutine(Core.GamePlay().effectManager.CreatePresentEffect_Coroutine(parms));

                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;

                        GameData.gameMax--;

                        yield return new WaitForSeconds(GameDefine.presentEffectTweenTime);



                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.SHUFFLE)
                    {
                        // Same order as SHIELD: despawn first, then yield on the shuffle effect at
                        // the captured position.
                        object[] parms = new object[2] { GameData.coinSet[GameData.gameMax].transform.position, isUser };


                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;

                        GameData.gameMax--;

                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateShuffleEffect_Coroutine(parms));


                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.RANDOM)
                    {

                        // SetCharacterWinFor(isUser) is called before the effect. RANDOM reuses
                        // the diamond effect but passes -1 in the step slot instead of the piece's
                        // stored step.
                        Core.GamePlay().uiManager.SetCharacterWinFor(isUser);

                        object[] parms = new object[3] { GameData.coinSet[GameData.gameMax].transform.position, isUser, -1 };


                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateDiamondEffect_Coroutine(parms));


                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;


                        GameData.gameMax--;
                        yield return new WaitForSeconds(GameDefine.diamondEffectTweenTime);
                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.DIAMOND)
                    {
                        // Same sequence as RANDOM, but the piece's own step is passed, the value
                        // that chose its diamond color in SetCoinTo.
                        Core.GamePlay().uiManager.SetCharacterWinFor(isUser);
                        object[] parms = new object[3] { GameData.coinSet[GameData.gameMax].transform.position, isUser, GameData.coinSet[GameData.gameMax].step };


                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateDiamondEffect_Coroutine(parms));

                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;

                        GameData.gameMax--;
                        yield return new WaitForSeconds(GameDefine.diamondEffectTweenTime);
                    }
                    else if (GameData.coinSet[GameData.gameMax].type == CoinType.BOMB)
                    {
                        // SetCharacterWinFor(isUser) runs only when the other side's shield is
                        // off: the user needs the computer's shield off, the computer needs the
                        // user's. The bomb is removed and gameMax lowered either way.
                        if ((isUser && !GameData.isComputerShieldOn) || (!isUser && !GameData.isUserShieldOn))
                        {
                            Core.GamePlay().uiManager.SetCharacterWinFor(isUser);
                        }
                        object[] parms = new object[3] { GameData.coinSet[GameData.gameMax].transform.position, isUser, GameData.coinSet[GameData.gameMax].step };


                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;


                        GameData.gameMax--;

                        yield return StartCoroutine(Core.GamePlay().effectManager.CreateBombEffect_Coroutine(parms));




                    }
                    else
                    {
                        // Any other type is removed with no effect and no wait.
                        PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[GameData.gameMax].transform);
                        GameData.coinSet[GameData.gameMax] = null;

                        GameData.gameMax--;

                    }
                }
                else
                {
                    // Reaching an empty slot ends the removal even if count is not used up; the
                    // winner check is started, not waited on.
                    isClearChecked = true;
                    StartCoroutine(Core.GamePlay().gameFlowManager.CheckWinner());

                    break;
                }

            }

            // Catches the case where exactly count removals brought gameMax down to 0 without the
            // loop ever seeing the empty slot. Example: gameMax 2, count 2 leaves gameMax 0 and
            // never enters the else branch above.
            if (GameData.coinSet[GameData.gameMax] == null)
            {
                if (!isClearChecked)
                {
                    StartCoroutine(Core.GamePlay().gameFlowManager.CheckWinner());

                }
            }



        }
        else
        {
            if (GameData.coinSet[GameData.gameMax] == null)
            {
                StartCoroutine(Core.GamePlay().gameFlowManager.CheckWinner());
            }
        }





    }



    void CallbackForStartMove()
    {

    }

    /// <summary>
    /// Plays two tweens for a newly spawned piece. The first pulses the user total-coin display to
    /// 110% of its original scale and back, each half lasting startEffectGapTime (1.0 goes to 1.1
    /// and returns). The second flies the piece to its tile's local position over
    /// startEffectTweenTime.
    /// </summary>
    void StartMove(Coin coin, int i)
    {



        Transform tf = Core.GamePlay().effectManager.userTotalCoin;
        float ori = Core.GamePlay().effectManager.userTotalCoinOriScale;
        float max = ori + ((ori * 0.1f));

        Sequence s = DOTween.Sequence();
        s.Append(tf.DOScale(max, GameDefine.startEffectGapTime));
        s.Append(tf.DOScale(ori, GameDefine.startEffectGapTime));
        s.Play();




        // Same index-to-position mapping CreateDefaultTile uses, so the piece lands on the tile
        // with its number.
        Vector2 posByIndex = GameUtils.GetPosByIndex(i);
        Vector3 pos = new Vector3(posByIndex.x, posByIndex.y, 0.0f);

        Sequence sp = DOTween.Sequence();
        sp.Append(coin.transform.DOLocalMove(pos, GameDefine.startEffectTweenTime).OnComplete(() =>
        {
            CallbackForStartMove();
        }));
        // Inserted at time 0, so the rotation shake runs during the move rather than after it.
        sp.Insert(0.0f, coin.transform.DOShakeRotation(GameDefine.startEffectTweenTime, 90, 10, 90));




    }

    /// <summary>
    /// Every Create method follows the same order: spawn at the display, apply type and step,
    /// record the piece in GameData.coinSet[i], pay the fee share for index i, then start the
    /// fly-in. A plain coin always has step 1.
    /// </summary>
    void CreateCoin(int i)
    {
        Coin coin = CreateDefaultCoin(i);
        coin.index = i;


        SetCoinTo(CoinType.COIN, coin, 1);


        GameData.coinSet[i] = coin;


        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);


    }

    /// <summary>
    /// Step 1..5 selects the diamond color in SetCoinTo; any other value keeps the blue sprite.
    /// </summary>
    void CreateDiamond(int i, int step)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.DIAMOND, coin, step);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    /// <summary>
    /// Step 1..5 selects the candy color; any other value keeps the blue sprite.
    /// </summary>
    void CreateCandy(int i, int step)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.CANDY, coin, step);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    /// <summary>
    /// Shield, shuffle and random pieces always get step 1; their sprites do not depend on it.
    /// </summary>
    void CreateShield(int i)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.SHIELD, coin, 1);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    void CreateShuffle(int i)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.SHUFFLE, coin, 1);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    void CreateRandom(int i)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.RANDOM, coin, 1);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    /// <summary>
    /// Step 1..3 selects the chup color; any other value keeps the blue sprite.
    /// </summary>
    void CreateChup(int i, int step)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.CHUP, coin, step);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }

    /// <summary>
    /// Step 1..3 selects the bomb color; any other value keeps the blue sprite.
    /// </summary>
    void CreateBomb(int i, int step)
    {
        Coin coin = CreateDefaultCoin(i);


        SetCoinTo(CoinType.BOMB, coin, step);


        GameData.coinSet[i] = coin;

        Core.GamePlay().PayGameFeeDivided(i);

        StartMove(coin, i);

    }



    /// <summary>
    /// Spawns a pooled Coin under coinGrid at scale 1. It is placed at the world position of the
    /// Coin/MaskCoin child of the user total-coin display, with z forced to 0; StartMove's flight
    /// starts from there. Type and sprites are left to SetCoinTo.
    /// </summary>
    Coin CreateDefaultCoin(int i)
    {
        Coin coin = PoolManager.Pools["GamePlayPool"].Spawn("Coin").gameObject.GetComponent<Coin>();
        coin.transform.SetParent(coinGrid);

        // set default scale
        coin.transform.localScale = new Vector3(1, 1, 1);
        // set default pos                        
        Transform tf = Core.GamePlay().effectManager.userTotalCoin;
        Vector2 pos = tf.transform.FindChild("Coin").FindChild("MaskCoin").position;
        coin.transform.position = new Vector3(pos.x, pos.y, 0.0f);



        coin.index = i;


        return coin;


    }



    /// <summary>
    /// Stores step, then sets the type and the sprites of the Item and Shadow children. Step picks
    /// a color: 1..5 for DIAMOND and CANDY, 1..3 for CHUP and BOMB, and any other step keeps the
    /// blue sprite assigned before the checks. SHIELD, SHUFFLE and RANDOM ignore step for their
    /// sprites but still store it. A type not in the switch only has its step stored.
    /// </summary>
    public void SetCoinTo(CoinType coinType, Coin coin, int step = 1)
    {



        coin.step = step;

        switch (coinType)
        {
            case CoinType.COIN:
                {
                    coin.type = CoinType.COIN;

                    // COIN reads the pool through Core.GamePlay() directly; every other case uses
                    // the cached spritePool field.
                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = Core.GamePlay().spritePool.coin;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = Core.GamePlay().spritePool.coinShadow;
                }
                break;
            case CoinType.DIAMOND:
                {
                    coin.type = CoinType.DIAMOND;

                    Sprite dia = spritePool.blueDiamond;
                    Sprite shadow = spritePool.diamondShadow;
                    if (step == 1)
                    {
                        dia = spritePool.blueDiamond;
                    }
                    else if (step == 2)
                    {
                        dia = spritePool.pinkDiamond;
                    }
                    else if (step == 3)
                    {
                        dia = spritePool.purpleDiamond;
                    }
                    else if (step == 4)
                    {
                        dia = spritePool.yellowDiamond;
                    }
                    else if (step == 5)
                    {
                        dia = spritePool.greenDiamond;
                    }

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = dia;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;

                }
                break;
            case CoinType.CANDY:
                {
                    coin.type = CoinType.CANDY;

                    Sprite candy = spritePool.blueCandy;
                    Sprite shadow = spritePool.candyShadow;
                    if (step == 1)
                    {
                        candy = spritePool.blueCandy;
                    }
                    else if (step == 2)
                    {
                        candy = spritePool.pinkCandy;
                    }
                    else if (step == 3)
                    {
                        candy = spritePool.purpleCandy;
                    }
                    else if (step == 4)
                    {
                        candy = spritePool.yellowCandy;
                    }
                    else if (step == 5)
                    {
                        candy = spritePool.greenCandy;
                    }

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = candy;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;

                }
                break;
            case CoinType.SHIELD:
                {
                    coin.type = CoinType.SHIELD;

                    Sprite shield = spritePool.buttonPurpleLight;
                    Sprite shadow = spritePool.buttonShadow;

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = shield;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;


                }
                break;
            case CoinType.SHUFFLE:
                {
                    coin.type = CoinType.SHUFFLE;

                    Sprite shu = spritePool.shuffle;
                    Sprite shadow = spritePool.shuffleShadow;

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = shu;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;


                }
                break;
            case CoinType.RANDOM:
                {
                    coin.type = CoinType.RANDOM;

                    Sprite gift = spritePool.blueGift;
                    Sprite shadow = spritePool.giftShadow;

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = gift;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;
                }
                break;
            case CoinType.CHUP:
                {
                    coin.type = CoinType.CHUP;

                    Sprite chup = spritePool.blueChup;
                    Sprite shadow = spritePool.chupShadow;
                    if (step == 1)
                    {
                        chup = spritePool.blueChup;
                    }
                    else if (step == 2)
                    {
                        chup = spritePool.pinkChup;
                    }
                    else if (step == 3)
                    {
                        chup = spritePool.purpleChup;
                    }

                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = chup;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = shadow;


                }
                break;
            case CoinType.BOMB:
                {
                    coin.type = CoinType.BOMB;

                    Sprite bom = spritePool.blueBomb;
                    Sprite bomShadow = spritePool.bombShadow;
                    if (step == 1)
                    {
                        bom = spritePool.blueBomb;
                    }
                    else if (step == 2)
                    {
                        bom = spritePool.pinkBomb;
                    }
                    else if (step == 3)
                    {
                        bom = spritePool.purpleBomb;
                    }
                    coin.transform.FindChild("Item").GetComponent<Image>().sprite = bom;
                    coin.transform.FindChild("Shadow").GetComponent<Image>().sprite = bomShadow;

                }
                break;
        }

    }



    /// <summary>
    /// Fills indices 1..row*column one piece per 0.05 seconds, so a 5x5 board takes about 1.25
    /// seconds. The turn type is set to MapSetting before the first piece appears.
    /// </summary>
    IEnumerator CreateCoinTable_Coroutine()
    {


        GameData.currentTurnType = TurnType.MapSetting;

        int maxCoin = GameData.row * GameData.column;
        // One extra slot, so array indices match tile numbers 1..maxCoin. Slot 0 stays null and
        // marks the bottom for DecreaseCoin_Coroutine.
        GameData.coinSet = new Coin[maxCoin + 1];


        // init
        GameData.gameMax = maxCoin;
        // Integer division: for 25 pieces, half is 12 and three quarters is 75/4 = 18.
        GameData.gameHalfCount = maxCoin / 2;
        GameData.game3per4Count = (maxCoin * 3) / 4;



        // lone coin

        List<int> shieldList = GameUtils.GetListFromArr(GameData.shield_arr);
        // Each list holds indices with a forced piece type; a null list is skipped by the checks
        // below.
        List<int> shuffleList = GameUtils.GetListFromArr(GameData.shuffle_arr);
        List<int> randomList = GameUtils.GetListFromArr(GameData.random_arr);


        List<int> blueChupList = GameUtils.GetListFromArr(GameData.blue_chup_arr);
        List<int> pinkChupList = GameUtils.GetListFromArr(GameData.pink_chup_arr);
        List<int> purpleChupList = GameUtils.GetListFromArr(GameData.purple_chup_arr);

        List<int> blueBombList = GameUtils.GetListFromArr(GameData.blue_bomb_arr);
        List<int> pinkBombList = GameUtils.GetListFromArr(GameData.pink_bomb_arr);
        List<int> purpleBombList = GameUtils.GetListFromArr(GameData.purple_bomb_arr);

        List<int> blueDiamondList = GameUtils.GetListFromArr(GameData.blue_diamond_arr);
        List<int> pinkDiamondList = GameUtils.GetListFromArr(GameData.pink_diamond_arr);
        List<int> purpleDiamondList = GameUtils.GetListFromArr(GameData.purple_diamond_arr);
        List<int> yellowDiamondList = GameUtils.GetListFromArr(GameData.yellow_diamond_arr);
        List<int> greenDiamondList = GameUtils.GetListFromArr(GameData.green_diamond_arr);


        for (int i = 1; i <= maxCoin; i++)
        {

            SoundEffectManager.Instance().PlayObjectCreate();

            // isList records whether a fixed list placed this index. Checks run in a fixed
            // priority: bombs, shield, shuffle, random, chups, then diamonds. An index found in
            // several lists gets only the first match and is removed only from that list.
            bool isList = false;

            // lone coin
            if (blueBombList != null && blueBombList.Contains(i))
            {
                CreateBomb(i, 1);
                blueBombList.Remove(i);
                isList = true;
            }
            else if (pinkBombList != null && pinkBombList.Contains(i))
            {
                CreateBomb(i, 2);
                pinkBombList.Remove(i);
                isList = true;
            }
            else if (purpleBombList != null && purpleBombList.Contains(i))
            {
                CreateBomb(i, 3);
                purpleBombList.Remove(i);
                isList = true;
            }
            else if (shieldList != null && shieldList.Contains(i))
            {
                CreateShield(i);
                shieldList.Remove(i);
                isList = true;
            }
            else if (shuffleList != null && shuffleList.Contains(i))
            {
                CreateShuffle(i);
                shuffleList.Remove(i);
                isList = true;
            }
            else if (randomList != null && randomList.Contains(i))
            {
                CreateRandom(i);
                randomList.Remove(i);
                isList = true;
            }
            else if (blueChupList != null && blueChupList.Contains(i))
            {
                CreateChup(i, 1);
                blueChupList.Remove(i);
                isList = true;
            }
            else if (pinkChupList != null && pinkChupList.Contains(i))
            {
                CreateChup(i, 2);
                pinkChupList.Remove(i);
                isList = true;
            }
            else if (purpleChupList != null && purpleChupList.Contains(i))
            {
                CreateChup(i, 3);
                purpleChupList.Remove(i);
                isList = true;
            }
            else if (blueDiamondList != null && blueDiamondList.Contains(i))
            {
                CreateDiamond(i, 1);
                blueDiamondList.Remove(i);
                isList = true;
            }
            else if (pinkDiamondList != null && pinkDiamondList.Contains(i))
            {
                CreateDiamond(i, 2);
                pinkDiamondList.Remove(i);
                isList = true;
            }
            else if (purpleDiamondList != null && purpleDiamondList.Contains(i))
            {
                CreateDiamond(i, 3);
                purpleDiamondList.Remove(i);
                isList = true;
            }
            else if (yellowDiamondList != null && yellowDiamondList.Contains(i))
            {
                CreateDiamond(i, 4);
                yellowDiamondList.Remove(i);
                isList = true;
            }
            else if (greenDiamondList != null && greenDiamondList.Contains(i))
            {
                CreateDiamond(i, 5);
                greenDiamondList.Remove(i);
                isList = true;
            }




            if (!isList)
            {

                // Weights in order: coin, five candy colors, five diamond colors. The branches
                // treat the result as 1-based: 1 is a coin, 2..6 candy steps 1..5, 7..11 diamond
                // steps 1..5. Any other result creates nothing, so coinSet[i] stays null.
                int[] arr = new int[11] { GameData.ratio_coin, GameData.ratio_blue_candy, GameData.ratio_pink_candy, GameData.ratio_purple_candy, GameData.ratio_yellow_candy, GameData.ratio_green_candy, GameData.ratio_blue_dia, GameData.ratio_pink_dia, GameData.ratio_purple_dia, GameData.ratio_yellow_dia, GameData.ratio_green_dia };

                int result = GameUtils.GetPercent(arr);

                if (result == 1)
                {
                    CreateCoin(i);
                }
                else if (result == 2)
                {
                    CreateCandy(i, 1);
                }
                else if (result == 3)
                {
                    CreateCandy(i, 2);
                }
                else if (result == 4)
                {
                    CreateCandy(i, 3);
                }
                else if (result == 5)
                {
                    CreateCandy(i, 4);
                }
                else if (result == 6)
                {
                    CreateCandy(i, 5);
                }
                else if (result == 7)
                {
                    CreateDiamond(i, 1);
                }
                else if (result == 8)
                {
                    CreateDiamond(i, 2);
                }
                else if (result == 9)
                {
                    CreateDiamond(i, 3);
                }
                else if (result == 10)
                {
                    CreateDiamond(i, 4);
                }
                else if (result == 11)
                {
                    CreateDiamond(i, 5);
                }
            }

            // Spaces the spawns so each creation sound and fly-in start 0.05 seconds apart.
            yield return new WaitForSeconds(0.05f);

        }



    }

    /// <summary>
    /// Allocates tileSet with slot 0 unused and creates tiles 1..row*column in order. Each tile
    /// reads its neighbours in map_grid_arr, so that array needs an entry for every index.
    /// </summary>
    void CreateTileTable()
    {

        int maxTile = GameData.row * GameData.column;
        GameData.tileSet = new Tile[maxTile + 1];

        for (int i = 1; i <= maxTile; i++)
        {
            CreateTile(i);

        }


    }



    void CreateTile(int i)
    {
        Tile tile = CreateDefaultTile(i);

        Grid curGrid = GameData.map_grid_arr[i];


        int max = GameData.row * GameData.column;
        // Only the last tile, which is the top of the board when gameMax starts at the maximum,
        // begins pink; RefreshTile moves the pink mark down as gameMax falls.
        if (i == max)
        {
            SetTileTo(TileType.PINK, tile);
        }
        else
        {
            SetTileTo(TileType.LIGHT, tile);
        }


        GameData.tileSet[i] = tile;
    }


    /// <summary>
    /// Example: with 25 tiles and gameMax 22, tiles 25, 24 and 23 go light and tile 22 goes pink.
    /// Only the Item sprite changes; arrow colors are left to the select-bound methods.
    /// </summary>
    public void RefreshTile()
    {

        int max = GameData.row * GameData.column;

        for (int i = max; i > GameData.gameMax; i--)
        {
            SetTileBackgroundColorTo(TileType.LIGHT, GameData.tileSet[i]);
        }

        SetTileBackgroundColorTo(TileType.PINK, GameData.tileSet[GameData.gameMax]);


    }





    /// <summary>
    /// Unlike SetTileTo, this changes only the type and the Item sprite, leaving the Arrow tint
    /// untouched.
    /// </summary>
    void SetTileBackgroundColorTo(TileType tileType, Tile tile)
    {
        switch (tileType)
        {
            case TileType.DARK:
                {
                    tile.type = TileType.DARK;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tileDark;
                }
                break;
            case TileType.LIGHT:
                {
                    tile.type = TileType.LIGHT;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tileLight;
                }
                break;
            case TileType.PINK:
                {
                    tile.type = TileType.PINK;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tilePink;
                }
                break;
        }
    }



    /// <summary>
    /// Also resets the Arrow color to lightTileColor in every case, which clears any select-bound
    /// tint.
    /// </summary>
    void SetTileTo(TileType tileType, Tile tile)
    {
        switch (tileType)
        {
            case TileType.DARK:
                {
                    tile.type = TileType.DARK;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tileDark;
                    tile.transform.FindChild("Arrow").GetComponent<Image>().color = GameDefine.lightTileColor;
                }
                break;
            case TileType.LIGHT:
                {
                    tile.type = TileType.LIGHT;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tileLight;
                    tile.transform.FindChild("Arrow").GetComponent<Image>().color = GameDefine.lightTileColor;
                }
                break;
            case TileType.PINK:
                {
                    tile.type = TileType.PINK;
                    tile.transform.FindChild("Item").GetComponent<Image>().sprite = spritePool.tilePink;
                    tile.transform.FindChild("Arrow").GetComponent<Image>().color = GameDefine.lightTileColor;
                }
                break;
        }
    }

    /// <summary>
    /// Spawns a pooled Tile under tableGrid at the local position of its index and picks its arrow
    /// sprite from the path in map_grid_arr. The first and last tiles get a half pipe from their
    /// one neighbour, and middle tiles get a shape from both neighbours.
    /// </summary>
    Tile CreateDefaultTile(int i)
    {
        Tile tile = PoolManager.Pools["GamePlayPool"].Spawn("Tile").gameObject.GetComponent<Tile>();
        tile.transform.SetParent(tableGrid);

        // set default scale
        tile.transform.localScale = new Vector3(1, 1, 1);
        // set default pos
        Vector2 posByIndex = GameUtils.GetPosByIndex(i);
        tile.transform.localPosition = new Vector3(posByIndex.x, posByIndex.y, 0.0f);


        tile.index = i;




        Grid curGrid = GameData.map_grid_arr[i];


        

        // Recheck Pipe spr
        PipeType pipeType = PipeType.NONE;
        Grid prevGrid = null;
        // For i == 1 there is no previous tile. The next tile decides a half pipe, and prevGrid
        // stays null.
        if (i - 1 >= 1)
        {
            prevGrid = GameData.map_grid_arr[i - 1];

        }
        else
        {
            // Recheck
            Grid secondGrid = GameData.map_grid_arr[i + 1];
            Direction direction = GameUtils.CheckAdjacentNextDirection(curGrid.i, curGrid.j, secondGrid.i, secondGrid.j);

            // Each direction maps to the opposite half pipe: LEFT gives HALF_RIGHT, RIGHT gives
            // HALF_LEFT, UP gives HALF_DOWN, DOWN gives HALF_UP. Any other direction leaves NONE.
            switch (direction)
            {
                case Direction.LEFT:
                    {
                        pipeType = PipeType.HALF_RIGHT;
                    }
                    break;
                case Direction.RIGHT:
                    {
                        pipeType = PipeType.HALF_LEFT;
                    }
                    break;
                case Direction.UP:
                    {
                        pipeType = PipeType.HALF_DOWN;
                    }
                    break;
                case Direction.DOWN:
                    {
                        pipeType = PipeType.HALF_UP;
                    }
                    break;
            }


        }

        Grid nextGrid = null;
        // For the last tile there is no next tile. The half pipe comes from the previous tile.
        // This needs at least two tiles, because prevGrid would be null on a 1-tile board.
        if (i + 1 <= (GameData.row * GameData.column))
        {
            nextGrid = GameData.map_grid_arr[i + 1];

        }
        else
        {
            // Same mapping as for the first tile, but taken toward the previous grid instead of
            // the next.
            Direction direction = GameUtils.CheckAdjacentPrevDirection(curGrid.i, curGrid.j, prevGrid.i, prevGrid.j);

            switch (direction)
            {
                case Direction.LEFT:
                    {
                        pipeType = PipeType.HALF_RIGHT;
                    }
                    break;
                case Direction.RIGHT:
                    {
                        pipeType = PipeType.HALF_LEFT;
                    }
                    break;
                case Direction.UP:
                    {
                        pipeType = PipeType.HALF_DOWN;
                    }
                    break;
                case Direction.DOWN:
                    {
                        pipeType = PipeType.HALF_UP;
                    }
                    break;
            }

        }


        // Only middle tiles have both neighbours set; for them the shape GameUtils computes
        // replaces NONE.
        if (nextGrid != null && prevGrid != null)
        {

            pipeType = GameUtils.CheckAdjacentDirection(curGrid.i, curGrid.j, prevGrid.i, prevGrid.j, nextGrid.i, nextGrid.j);
        }




        // Tile arrow
        Transform tf = tile.transform.FindChild("Arrow");
        // Straight, bent and half pipes each use one sprite and differ only by rotation, e.g.
        // STRAIGHT_PORTRAIT is the straight sprite turned UP. NONE shows the stop sprite.
        switch (pipeType)
        {
            case PipeType.STRAIGHT_LANDSCAPE:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeStraight;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.RIGHT);

                    break;
                }
            case PipeType.STRAIGHT_PORTRAIT:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeStraight;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.UP);
                    break;
                }
            case PipeType.BENT_LEFT_DOWN:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeBent;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.UP);
                    break;

                }
            case PipeType.BENT_LEFT_UP:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeBent;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.RIGHT);
                    break;
                }
            case PipeType.BENT_RIGHT_DOWN:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeBent;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.LEFT);
                    break;
                }
            case PipeType.BENT_RIGHT_UP:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeBent;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.DOWN);
                    break;
                }
            case PipeType.HALF_RIGHT:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeHalf;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.RIGHT);

                    break;

                }
            case PipeType.HALF_LEFT:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeHalf;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.LEFT);

                    break;
                }
            case PipeType.HALF_UP:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeHalf;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.UP);

                    break;
                }
            case PipeType.HALF_DOWN:
                {
                    tf.GetComponent<Image>().sprite = spritePool.pipeHalf;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.DOWN);

                    break;
                }
            case PipeType.NONE:
                {


                    tf.GetComponent<Image>().sprite = spritePool.stop;
                    tf.transform.rotation = GameUtils.RotateTo(Direction.RIGHT);

                    break;

                }

        }









        return tile;
    }



    /// <summary>
    /// Walks the whole array including slot 0, despawns filled slots and nulls them. The array
    /// itself is kept until CreateTileTable replaces it, and nothing happens if no table was ever
    /// built.
    /// </summary>
    void ClearAllTiles()
    {
        if (GameData.tileSet != null)
        {
            for (int i = 0; i < GameData.tileSet.GetLength(0); i++)
            {
                if (GameData.tileSet[i] != null)
                {
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.tileSet[i].transform);
                    GameData.tileSet[i] = null;
                }
            }
        }



    }


    /// <summary>
    /// Same pattern for pieces; slots already emptied by DecreaseCoin_Coroutine are skipped.
    /// </summary>
    void ClearAllCoins()
    {
        if (GameData.coinSet != null)
        {
            for (int i = 0; i < GameData.coinSet.GetLength(0); i++)
            {
                if (GameData.coinSet[i] != null)
                {
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.coinSet[i].transform);
                    GameData.coinSet[i] = null;
                }
            }
        }

    }



    /// <summary>
    /// Tints the arrows of count tiles from gameMax downward. Example: gameMax 3 and count 5 tint
    /// tiles 3, 2 and 1 and skip indices 0 and -1. The inputs are stored so DarkenSelectBound can
    /// recolor the same range later.
    /// </summary>
    public void ShowSelectBound(int count, bool isUser)
    {

        gameMaxForShowSelectBound = GameData.gameMax;
        countForShowSelectBound = count;
        isUserSelectBound = isUser;

        if (countForShowSelectBound > 0)
        {
            for (int i = 0; i < countForShowSelectBound; i++)
            {
                if (gameMaxForShowSelectBound - i > 0)
                {

                    GameData.tileSet[gameMaxForShowSelectBound - i].transform.FindChild("Arrow").GetComponent<Image>().color = GameUtils.GetSelectButtonColorByIsUser(isUserSelectBound);
                }

            }
        }


    }


    /// <summary>
    /// Reuses the range stored by the last ShowSelectBound, switching it to the dark color for the
    /// same side. If ShowSelectBound never ran, the count is 0 and nothing changes.
    /// </summary>
    public void DarkenSelectBound()
    {

        if (countForShowSelectBound > 0)
        {
            for (int i = 0; i < countForShowSelectBound; i++)
            {
                if (gameMaxForShowSelectBound - i > 0)
                {

                    GameData.tileSet[gameMaxForShowSelectBound - i].transform.FindChild("Arrow").GetComponent<Image>().color = GameUtils.GetSelectButtonDarkColorByIsUser(isUserSelectBound);
                }

            }
        }





    }



    /// <summary>
    /// Resets every tile's arrow to lightTileColor regardless of the stored range. The stored range
    /// is not cleared, so a later DarkenSelectBound would tint those tiles again.
    /// </summary>
    public void HideAllBound()
    {


        int max = GameData.row * GameData.column;
        for (int i = 1; i <= max; i++)
        {
               GameData.tileSet[i].transform.FindChild("Arrow").GetComponent<Image>().color = GameDefine.lightTileColor;

        }





    }

}
