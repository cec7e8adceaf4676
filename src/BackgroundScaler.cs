/*
 * Scales this object uniformly on Awake so a 1080x1920 basis fills the screen's width at the
 * screen's height.
 */
using UnityEngine;

using PathologicalGames;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

public class BackgroundScaler : MonoBehaviour
{
	private readonly float basisWidth = 1080f;
	private readonly float basisHeight = 1920f;

	private void Awake()
	{
		Scale ();
	}

	public void Scale()
	{
		// For example, a 1125x2436 screen gives a width of about 886.7 and a scale of about 0.82.
		var scaledWidth = (Screen.width * basisHeight) / Screen.height;
		var scale = scaledWidth / basisWidth;
		transform.localScale = new Vector3(scale, scale, 1f);
	}
}
