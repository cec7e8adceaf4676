/*
 * Maps character states to sprites: one hero pair and eight enemy pairs, each a smile face and a
 * cry face held in public fields. The class is abstract and both getters are virtual, so a
 * subclass can change either lookup.
 */
using UnityEngine;

public abstract class SpritePoolBase : MonoBehaviour
{
    public Sprite heroSmile;
    public Sprite heroCry;

    public Sprite EnemySmile_1;
    public Sprite EnemyCry_1;
    public Sprite EnemySmile_2;
    public Sprite EnemyCry_2;
    public Sprite EnemySmile_3;
    public Sprite EnemyCry_3;
    public Sprite EnemySmile_4;
    public Sprite EnemyCry_4;
    public Sprite EnemySmile_5;
    public Sprite EnemyCry_5;
    public Sprite EnemySmile_6;
    public Sprite EnemyCry_6;
    public Sprite EnemySmile_7;
    public Sprite EnemyCry_7;
    public Sprite EnemySmile_8;
    public Sprite EnemyCry_8;

    /// <summary>
    /// Picks the smile set for NORMAL and the cry set for CRY, then the pair by step 1 to 8. Any
    /// other state or step returns null, e.g. step 0 or 9.
    /// </summary>
    public virtual Sprite GetEnemySprite(int step, CharaterState state)
    {
        // Stays null unless a case below matches, so callers must check the result before use.
        Sprite enemy_sprite = null;

        if (state == CharaterState.NORMAL)
        {
            switch (step)
            {
                case 1:
                    enemy_sprite = EnemySmile_1;
                    break;
                case 2:
                    enemy_sprite = EnemySmile_2;
                    break;
                case 3:
                    enemy_sprite = EnemySmile_3;
                    break;
                case 4:
                    enemy_sprite = EnemySmile_4;
                    break;
                case 5:
                    enemy_sprite = EnemySmile_5;
                    break;
                case 6:
                    enemy_sprite = EnemySmile_6;
                    break;
                case 7:
                    enemy_sprite = EnemySmile_7;
                    break;

                case 8:
                    enemy_sprite = EnemySmile_8;
                    break;
            }
        }else if(state == CharaterState.CRY)
        {
            switch (step)
            {
                case 1:
                    enemy_sprite = EnemyCry_1;
                    break;
                case 2:
                    enemy_sprite = EnemyCry_2;
                    break;
                case 3:
                    enemy_sprite = EnemyCry_3;
                    break;
                case 4:
                    enemy_sprite = EnemyCry_4;
                    break;
                case 5:
                    enemy_sprite = EnemyCry_5;
                    break;
                case 6:
                    enemy_sprite = EnemyCry_6;
                    break;
                case 7:
                    enemy_sprite = EnemyCry_7;
                    break;
                case 8:
                    enemy_sprite = EnemyCry_8;
                    break;
            }
        }

        return enemy_sprite;
    }

    /// <summary>
    /// Returns heroSmile for NORMAL and heroCry for CRY; any other state returns null, as does an
    /// unassigned field.
    /// </summary>
    public virtual Sprite GetHeroSprite(CharaterState state)
    {
        Sprite hero_sprite = null;
        switch (state)
        {
            case CharaterState.NORMAL:
                hero_sprite = heroSmile;
                break;
            case CharaterState.CRY:
                hero_sprite = heroCry;
                break;
        }
        return hero_sprite;
    }

}
