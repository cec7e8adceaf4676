using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every popup prefab. Close takes the popup away on the next frame: callers close while
/// iterating PopupManager.activePopups, so the popup leaves that list only then, before it is
/// destroyed (the shops' OnDisable counts the popups still open).
/// </summary>
public class Popup : MonoBehaviour
{
	private bool isClosing;

	public void Close()
	{
		if (isClosing) {
			return;
		}
		isClosing = true;
		StartCoroutine(Close_Coroutine());
	}

	IEnumerator Close_Coroutine()
	{
		yield return null;
		PopupManager.RemovePopup(gameObject);
		Destroy(gameObject);
	}
}
