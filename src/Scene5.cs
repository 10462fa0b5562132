/*
 * Shows nine pulsing icons to choose from and brings in the Next button once one is picked. Start
 * gives each icon an endless ping-pong scale tween at speed 1, 2 or 3, so they pulse out of step.
 * FlavoureSelect stores its argument in GameManager.Instance.GlassSelect, which Scene6 turns into
 * a glass sprite name.
 */
using UnityEngine;

public class Scene5 : MonoBehaviour {

	// Use this for initialization
	void Start () {


		iTween.ScaleTo(GameObject.Find("Icon1"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 1.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon2"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 2.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon3"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 1.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon4"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 3.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon5"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 2.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon6"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 3.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon7"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 1.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon8"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 2.0f, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("Icon9"),iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 1.0f, "looptype", iTween.LoopType.pingPong));

		// Draw order 3 lifts the burst above sprites with lower orders.
		GameObject.Find ("ParticlePl").renderer.sortingOrder = 3;

	
	}

	/// <summary>
	/// The value is stored unchecked. For example, 4 later becomes the sprite name "glass-4". A
	/// second pick overwrites the first and replays the Next tween.
	/// </summary>
	void FlavoureSelect(int select)  
	{

		GameManager.Instance.GlassSelect = select;
		iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 2.21f, "y", -3.33f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
		GameObject.Find ("Click").audio.Play ();
		GameObject.Find ("ParticlePl").particleSystem.Play ();
	
	}

	
	/// <summary>
	/// Loads the scene with the next build index. Nothing in this class calls it.
	/// </summary>
	void NextLevelLoad () 
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		
	}
	
	/// <summary>
	/// Escape loads the previous build index.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel (Application.loadedLevel - 1);
	}


}
