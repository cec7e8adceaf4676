/*
 * On start, runs the inspector text through ArabicFixer with both flags and writes the result once
 * into this object's TextMesh.
 */
using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour {

	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
	public Fix3dTextCS(){}
	void Start () {
		gameObject.GetComponent<TextMesh> ().text = ArabicFixer.Fix (text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
