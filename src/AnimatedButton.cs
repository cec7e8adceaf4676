using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Button with a "Pressed" animation. onClick is wired in the Inspector and fired by
/// InvokeOnClickAction, which subclasses may call late through Invoke.
/// </summary>
public class AnimatedButton : UIBehaviour, IPointerDownHandler
{
	public bool interactable = true;
	public UnityEvent onClick = new UnityEvent();

	protected Animator m_animator;

	void Awake()
	{
		m_animator = GetComponent<Animator>();
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left || !interactable || !IsActive())
			return;

		m_animator.SetTrigger("Pressed");
		InvokeOnClickAction();
	}

	protected void InvokeOnClickAction()
	{
		onClick.Invoke();
	}
}
