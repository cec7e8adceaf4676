/*
 * Holds one index, two grid indices and a TileType; it has no behaviour.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    # region Reference Variable

    public int index;
    public int index_i;
    public int index_j;

    public TileType type;

    #endregion
}
