/*
 * Holds per-coin data: index, grid_i, grid_j, step and its CoinType, with no behavior.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

public class Coin : MonoBehaviour
{
	public int index;
	public int grid_i;
	public int grid_j;
	public int step;

	public CoinType type;
}
