/*
 * On start, shows the raw text and then its ArabicFixer result, with both options off, in this
 * object's GUIText for comparison.
 */
using UnityEngine;
using ArabicSupport;

public class SetArabicTextExample : MonoBehaviour {

	public string text;
	public SetArabicTextExample(){}
	void Start () {
		gameObject.GetComponent<GUIText> ().text = "This sentence (wrong display):\n" + text 
			+ "\n\nWill appear correctly as:\n" + ArabicFixer.Fix (text, false, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
