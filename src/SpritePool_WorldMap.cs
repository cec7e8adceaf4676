/*
 * Extends SpritePoolBase with world map sprites assigned in the inspector: stage images indexed by
 * stage number minus one, a coming-soon image, button colours and skill icons. Both overrides only
 * forward to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpritePool_WorldMap : SpritePoolBase
{
    public Sprite[] stageCookieImage;
    public Sprite comingSoonImage;

    public Sprite buttonGrey;
    public Sprite buttonGreen;

    public Sprite greenDiamondSkill;
    public Sprite blueDiamondSkill;
    public Sprite pinkDiamondSkill;
    public Sprite purpleDiamondSkill;
    public Sprite yellowDiamondSkill;

    public Sprite diamondShadowSkill;

    public Sprite blueGiftSkill;
    public Sprite giftShadowSkill;

    public Sprite blueBombSkill;
    public Sprite pinkBombSkill;
    public Sprite purpleBombSkill;

    public Sprite bombShadowSkill;

    public Sprite coinSkill;
    public Sprite coinShadowSkill;

    public override Sprite GetEnemySprite(int step, CharaterState state)
    {
        return base.GetEnemySprite(step, state);
    }

    public override Sprite GetHeroSprite(CharaterState state)
    {
        return base.GetHeroSprite(state);
    }
}
