/*
 * Holds the sprites that gameplay code draws, assigned in the inspector and grouped under headers:
 * coins, diamonds, gifts, candies, shuffle, chups, bombs, tiles, arrows, pipes, stop, buttons,
 * hearts, music and popups. Coloured pieces come as several variants plus a matching shadow field.
 * The character lookups come from SpritePoolBase. The overrides here add nothing, so enemy and
 * hero sprites resolve exactly as the base class decides. A missing inspector assignment leaves
 * that field null for whoever reads it.
 */
using UnityEngine;

public class SpritePool : SpritePoolBase
{
    

    /// <summary>
    /// Both headers stack above coinBag, so the inspector shows an empty "Heroes" heading directly
    /// before "COIN".
    /// </summary>
    [Header("Heroes")]
    [Header("COIN")]
    public Sprite coinBag;
    public Sprite coinBagShadow;
    public Sprite coin;
    public Sprite coinShadow;

    [Header("DIAMOND")]
    public Sprite greenDiamond;
    public Sprite blueDiamond;
    public Sprite pinkDiamond;
    public Sprite purpleDiamond;
    public Sprite yellowDiamond;
    public Sprite diamondShadow;

    [Header("GIFT")]
    public Sprite blueGift;
    public Sprite giftShadow;

    [Header("CANDY")]
    public Sprite greenCandy;
    public Sprite blueCandy;
    public Sprite pinkCandy;
    public Sprite purpleCandy;
    public Sprite yellowCandy;
    public Sprite candyShadow;

    [Header("SHUFFLE")]
    public Sprite shuffle;
    public Sprite shuffleShadow;

    [Header("CHUP")]
    public Sprite blueChup;
    public Sprite pinkChup;
    public Sprite purpleChup;
    public Sprite chupShadow;

    [Header("BOMB")]
    public Sprite blackBomb;
    public Sprite blueBomb;
    public Sprite pinkBomb;
    public Sprite purpleBomb;
    public Sprite bombShadow;

    /// <summary>
    /// Board background variants, separate from the piece sprites above.
    /// </summary>
    [Header("Tiles")]
    public Sprite tileDark;
    public Sprite tileLight;
    public Sprite tilePink;

    [Header("ARROW")]
    public Sprite arrow;
    public Sprite arrowShadow;

    [Header("PIPE")]
    public Sprite pipeStraight;
    public Sprite pipeBent;
    public Sprite pipeHalf;

    [Header("STOP")]
    public Sprite stop;
    public Sprite stopShadow;

    /// <summary>
    /// Twelve button sprites, including "Basic" variants of green, pink and grey alongside the
    /// plain colours.
    /// </summary>
    [Header("Buttons")]
    public Sprite buttonBlue;
    public Sprite buttonGreen;
    public Sprite buttonRose;
    public Sprite buttonYellow;
    public Sprite buttonPink;
    public Sprite buttonGrey;
    public Sprite buttonPurpleLight;
    public Sprite buttonShadow;
    public Sprite buttonTorquoise;
    public Sprite buttonGreenBasic;
    public Sprite buttonPinkBasic;
    public Sprite buttonGreyBasic;

    [Header("HEART")]
    public Sprite heart;
    public Sprite heartShadow;

    [Header("Music Off")]
    public Sprite musicalNote;
    public Sprite musicalNoteShadow;

    [Header("Popups")]
    public Sprite thinking;
    public Sprite thinkingShadow;

    /// <summary>
    /// Passes step and state straight to the base lookup unchanged.
    /// </summary>
    public override Sprite GetEnemySprite(int step, CharaterState state)
    {
       return  base.GetEnemySprite(step, state);
    }

    /// <summary>
    /// Passes state straight to the base lookup unchanged.
    /// </summary>
    public override Sprite GetHeroSprite(CharaterState state)
    {
        return base.GetHeroSprite(state);
    }
}
