using UnityEngine;

/// <summary>
/// Wobbles the object between plus and minus rotationValue degrees.
/// </summary>
public class ButtonRotation : MonoBehaviour {

	public float rotationValue = -20;
	public float time = 0.5f;

	// Use this for initialization
	void Start () {

		// Turns to the opposite angle first, so the swing covers both sides; with -20 it runs from
		// 20 to -20.
		gameObject.transform.Rotate (new Vector3 (0, 0, -rotationValue));
		iTween.RotateTo(gameObject, iTween.Hash("z", rotationValue, "time", time, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
