/*
 * Shows the shared UpgradePopup.selectedPrice with thousands separators and sends clicks to the
 * nearest UpgradePopup up its hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProceduralSelect : MonoBehaviour {

	public Text priceText;

	public void SetPriceText() {
		priceText.text = UpgradePopup.selectedPrice.ToString("#,###");
	}

	public void OnClick() {
		UpgradePopup[] popups = transform.GetComponentsInParent<UpgradePopup>();
		if (popups.Length > 0) {
			popups[0].OnClickUpgrade();
		}
	}
}
