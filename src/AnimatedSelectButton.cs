/*
 * On a left-button press of an interactable, active button, unless gameplay is shuffling, fires
 * the Pressed animator trigger and calls InvokeOnClickAction 0.1 seconds later.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class AnimatedSelectButton : AnimatedButton, IPointerDownHandler
{
	public AnimatedSelectButton() {}



	public override void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left)
			return;

		if (!interactable)
			return;

		PressSelectButton ();
	}

	void PressSelectButton ()
	{
		if (!IsActive ())
			return;

		if (Core.GamePlay().gameFlowManager.isShuffling)
			return;

		m_animator.SetTrigger("Pressed");
		Invoke("InvokeOnClickAction", 0.1f);
	}
}
