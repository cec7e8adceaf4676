/*
 * Holds one map's settings, with every value stored as a string, even counts such as row, column
 * and game fee, so any numeric use needs parsing first. The parameterless constructor leaves every
 * field null. The full constructor copies its 30 arguments into the same-named fields.
 */
using UnityEngine;

public class MAP_ITEM {
    
    //key
    public string gid;
    
    //입장료
    public string game_fee;
    //60게임 : 바위, 가위, 보 3가지 아이템
    public string blue_chup_list; //특정 배열
    public string pink_chup_list;
    public string purple_chup_list;
    
    //방패 아이템
    public string shield_list;
    //셔플 아이템
    public string shuffle_list;
    //랜덤 아이템
    public string random_list;
    
    /// <summary>
    /// The three bomb lists follow the same blue, pink and purple split as the chup lists above.
    /// </summary>
    public string blue_bomb_list;
    public string pink_bomb_list;
    public string purple_bomb_list;
    
    //블루 다이아
    public string blue_dia_list;
    //핑크 다이아
    public string pink_dia_list;
    //퍼플 다이아
    public string purple_dia_list;
    //옐로우 다이아
    public string yellow_dia_list;
    //그린 다이아
    public string green_dia_list;
    
    //현재 맵 고유의 코인 배열 비율 : 예를들어 33% 확률로 다이아 더블(어떤 형태의 배열인지는 확실하지 않음) 나옴, 그 50퍼가 블루 핑크 퍼플특화 형태, 양옆이란 핑크 퍼플, 등
    public string ratio_coin;
    
    //현재 맵 고유의 다이아 배열 비율
    public string ratio_blue_dia;
    /// <summary>
    /// Ratios are kept per colour: five for diamonds here and five for candy below, matching the
    /// five dia lists.
    /// </summary>
    public string ratio_pink_dia;
    public string ratio_purple_dia;
    public string ratio_yellow_dia;
    public string ratio_green_dia;
    
    //현재 맵 고유의 캔디 배열 비율
    public string ratio_blue_candy;
    public string ratio_pink_candy;
    public string ratio_purple_candy;
    public string ratio_yellow_candy;
    public string ratio_green_candy;
    
    /// <summary>
    /// Stored as text like every other field; no range or format is enforced here.
    /// </summary>
    public string row;
    public string column;
    
    public string type;

    /// <summary>
    /// Leaves every field null until it is set.
    /// </summary>
    public MAP_ITEM(){}
    
    /// <summary>
    /// All 30 parameters are strings, so swapped arguments still compile but land in the wrong
    /// fields; keep the order in step with the field list.
    /// </summary>
    public MAP_ITEM(string gid,
                    string game_fee,
                    string blue_chup_list,
                    string pink_chup_list,
                    string purple_chup_list,
                    string shield_list,
                    string shuffle_list,
                    string random_list,
                    string blue_bomb_list,
                    string pink_bomb_list,
                    string purple_bomb_list,
                    string blue_dia_list,
                    string pink_dia_list,
                    string purple_dia_list,
                    string yellow_dia_list,
                    string green_dia_list,
                    string ratio_coin,
                    string ratio_blue_dia,
                    string ratio_pink_dia,
                    string ratio_purple_dia,
                    string ratio_yellow_dia,
                    string ratio_green_dia,
                    string ratio_blue_candy,
                    string ratio_pink_candy,
                    string ratio_purple_candy,
                    string ratio_yellow_candy,
                    string ratio_green_candy,
                    string row,
                    string column,
                    string type
                    ) {
        
        // A plain field-by-field copy: nothing is validated, trimmed or parsed, and null arguments
        // stay null.
        this.gid = gid;
        this.game_fee = game_fee;
        this.blue_chup_list = blue_chup_list;
        this.pink_chup_list = pink_chup_list;
        this.purple_chup_list = purple_chup_list;
        this.shield_list = shield_list;
        this.shuffle_list = shuffle_list;
        this.random_list = random_list;
        this.blue_bomb_list = blue_bomb_list;
        this.pink_bomb_list = pink_bomb_list;
        this.purple_bomb_list = purple_bomb_list;
        this.blue_dia_list = blue_dia_list;
        this.pink_dia_list = pink_dia_list;
        this.purple_dia_list = purple_dia_list;
        this.yellow_dia_list = yellow_dia_list;
        this.green_dia_list = green_dia_list;
        // ratio_coin sits between the diamond lists and the diamond ratios both here and in the
        // parameter list, so the two orders agree.
        this.ratio_coin = ratio_coin;
        this.ratio_blue_dia = ratio_blue_dia;
        this.ratio_pink_dia = ratio_pink_dia;
        this.ratio_purple_dia = ratio_purple_dia;
        this.ratio_yellow_dia = ratio_yellow_dia;
        this.ratio_green_dia = ratio_green_dia;
        this.ratio_blue_candy = ratio_blue_candy;
        this.ratio_pink_candy = ratio_pink_candy;
        this.ratio_purple_candy = ratio_purple_candy;
        this.ratio_yellow_candy = ratio_yellow_candy;
        this.ratio_green_candy = ratio_green_candy;
        this.row = row;
        this.column = column;
        this.type = type;
    }
}
