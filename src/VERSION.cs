/*
 * Holds two integer version numbers, one for maps and one for enemy skills.
 */
using UnityEngine;

public class VERSION {
    public int map;
    public int enemy_skill;
    public VERSION() {
    }
}
