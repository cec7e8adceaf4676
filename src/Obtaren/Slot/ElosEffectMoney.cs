/*
 * Floating money label: SetText fills the amount and hint, nudges the position randomly and sizes
 * the font by amount, returning itself so Play can be chained. Play fades it in and back out while
 * moving it up, then destroys the object.
 */
using UnityEngine;
using DG.Tweening;

using DG.Tweening.CustomPlugins;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;

using UnityEngine.UI;

namespace Obtaren.Slot
{
    [RequireComponent(typeof(CanvasGroup))]
    public class ElosEffectMoney : MonoBehaviour
    {
        public Text textAmount;
        public Text textHint;
		public CanvasGroup cg;
        public Ease ease;

        public ElosEffectMoney() { }
        public ElosEffectMoney SetText(int amount, string hint)
        {
			textAmount.text = string.Empty + amount;
			textHint.text = hint;

			var pos = (Vector2)this.transform.localPosition;
			pos.x += Random.Range(-50f, 50f);
			pos.y += Random.Range(-50f, 50f);
			this.transform.localPosition = pos;

            // One font point per 5 units above 60, clamped: amount 250 gives 110, 450 or more
            // gives 150, and negative amounts stay at 60.
            int fontSz = Mathf.Clamp(60 + (amount/5), 60, 150);
            textAmount.fontSize = fontSz;
            textHint.fontSize = (int)(fontSz * 0.7f);

            return this;
        }

		public void Play(float y, float duration)
		{
			cg.alpha = 0; 
			cg.DOFade (1, duration * 0.5f)
				.SetLoops(2, LoopType.Yoyo)
				.SetEase(ease);
			
			// The move outlasts the full fade-in and fade-out by 0.1 seconds, so the object is
			// destroyed only after it is invisible again.
			this.transform.DOLocalMoveY (this.transform.localPosition.y + y, duration + 0.1f)
				.OnComplete(() => Destroy(this.gameObject));

		}
    }

}
