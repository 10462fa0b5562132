/*
 * Runs one scene of a drink-making sequence. Start slides the hand in, raises the draw order of
 * the water and particle effects, and skins four sprites by GameManager.Instance.itemSelect, then
 * shows an ad. After that, a chain of tweens runs. MechineCap clears the cap and brings in the
 * bottle and hand. BottleCap tips the bottle, and the end of that rotation calls WaterFilling,
 * whose scale ends in WaterFull, whose move ends in NextBtn. Each step is named by string in
 * iTween's oncomplete with this object as target, so renaming one of these methods means changing
 * its string too.
 */
using UnityEngine;

public class Scene4 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The hand waits one second before it springs to its start spot.
		iTween.MoveTo (GameObject.Find ("Hand"), iTween.Hash ("x", -1.6f, "y", 2.4f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
	
		// Order 3 puts these effects above sprites with lower orders in the same sorting layer.
		GameObject.Find ("WaterPart").renderer.sortingOrder = 3;
		GameObject.Find ("Particle").renderer.sortingOrder = 3;

		// Values 1 to 9 each pick one set of slush, fill, flavour and label sprite names. Any
		// other value leaves the sprites as the scene has them.
		if (GameManager.Instance.itemSelect == 1) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("Kiwi-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("kivi-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("kiwi");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("kiwi-label");
				
		}
		else if (GameManager.Instance.itemSelect == 2) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("orange-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("oragne-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("orange");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("orange-label");
				
		}
		else if (GameManager.Instance.itemSelect == 3) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("charry-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("apple-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("cherry");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("cherry-label");
				
		}
		else if (GameManager.Instance.itemSelect == 4) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("pineapple-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("pineapple-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("pineapple");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("pineapple-label");
				
		}
		else if (GameManager.Instance.itemSelect == 5) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("guava-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("guava-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("guava");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("gauva-label");
				
		}
		else if (GameManager.Instance.itemSelect == 6) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("strawberry-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("strawberry-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("strawberry");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("strawberry-label");
				
		}
		else if (GameManager.Instance.itemSelect == 7) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("grapes-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("grapes-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("grapes");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("grapes-label");
				
		}
		else if (GameManager.Instance.itemSelect == 8) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("mango-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("mango-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("mango");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("mango-label");
				
		}
		else if (GameManager.Instance.itemSelect == 9) {

			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("apple-slush");
			GameObject.Find("FlavourLayer").GetComponent<tk2dSprite>().SetSprite("apple-fill");
			GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite("apple");
			GameObject.Find("Label").GetComponent<tk2dSprite>().SetSprite("apple-label");
				
		}


		// Runs after the skinning, whatever itemSelect was.
		AdsHandler.Instance.ShowChartboost ();

	}
	
	/// <summary>
	/// The cap leaves at once, the bottle follows after 1 s and the hand after 2 s, so each one
	/// clears the way for the next.
	/// </summary>
	void MechineCap()  
	{

		iTween.MoveTo (GameObject.Find ("MachineCap"), iTween.Hash ("x", 10.0f, "y", 2.32f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("x", 2.217616f, "y", 1.688861f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
		iTween.MoveTo (GameObject.Find ("Hand"), iTween.Hash ("x", 1.377573f, "y", 2.433329f, "easetype", iTween.EaseType.spring, "delay", 2.0f));
		// Takes the tk2dButton component off the cap, which the tween just moved aside.
		Destroy(GameObject.Find ("MachineCap").GetComponent<tk2dButton>());
		GameObject.Find ("Click").audio.Play ();
	}

	/// <summary>
	/// The hand leaves and the bottle rises at the same moment. The tilt to 103 degrees waits 1 s,
	/// then hands off to WaterFilling.
	/// </summary>
	void BottleCap()  
	{

		iTween.MoveTo (GameObject.Find ("Hand"), iTween.Hash ("x", -11.6f, "y", 2.4f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("x", 1.505856f, "y", 3.225434f, "easetype", iTween.EaseType.spring));
		// oncompletetarget points the callback at this object, which holds WaterFilling.
		iTween.RotateTo(GameObject.Find("Bottle"), iTween.Hash ("z", 103.0f, "easetype", iTween.EaseType.linear, "delay", 1.0f, "oncomplete", "WaterFilling", "oncompletetarget", gameObject));
		GameObject.Find ("Cap").SetActive (false);
		GameObject.Find ("Click").audio.Play ();

	}

	/// <summary>
	/// Starts the water particles and shrinks FlavourLayer to nothing over 3 s. When the shrink
	/// ends, WaterFull runs.
	/// </summary>
	void WaterFilling () {

		GameObject.Find ("WaterPart").particleSystem.Play ();
		iTween.ScaleTo(GameObject.Find("FlavourLayer"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",3.0f,"looptype",iTween.LoopType.none,"easetype",iTween.EaseType.linear, "oncomplete", "WaterFull","oncompletetarget", gameObject));
		// Each pass adds i to the alpha just read back from the sprite, so all of the change
		// happens within this one call and not over frames.
		for(int i=0; i<100; i++){
			
			GameObject.Find ("WFlavourLayer").GetComponent<tk2dSprite> ().color = new Color(1f,1f,1f,GameObject.Find ("WFlavourLayer").GetComponent<tk2dSprite> ().color.a + i);
		}
	}

	/// <summary>
	/// Stops the stream and sets the bottle upright. After 0.5 s the bottle springs off to x 12.2,
	/// and the end of that move calls NextBtn.
	/// </summary>
	void WaterFull () {
		
		GameObject.Find ("WaterPart").particleSystem.Stop ();
		iTween.RotateTo(GameObject.Find("Bottle"), iTween.Hash("z", 0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("Bottle"), iTween.Hash ("x", 12.217616f, "y", 5.55f, "easetype", iTween.EaseType.spring, "delay", 0.5f, "oncomplete", "NextBtn", "oncompletetarget", gameObject));
		// Order 2 keeps the water below the order-3 effects set in Start.
		GameObject.Find ("Water").renderer.sortingOrder = 2;

	}

	/// <summary>
	/// Last step of the chain. The machine cap springs back to x 0, Next slides in after 1 s, and
	/// the cheer sound and burst play.
	/// </summary>
	void NextBtn () {
		
		iTween.MoveTo (GameObject.Find ("MachineCap"), iTween.Hash ("x", 0.0f, "y", 2.32f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 2.21f, "y", -3.33f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
		GameObject.Find ("YeahKids").audio.Play ();
		GameObject.Find ("Particle").particleSystem.Play ();

	}
	
	/// <summary>
	/// Loads the scene with the next build index. Nothing in this class calls it.
	/// </summary>
	void NextLevelLoad () 
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		
	}

	void Update()
	{
		// GetKeyDown is true only in the frame the key goes down, so holding Escape steps back one
		// scene.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel (Application.loadedLevel - 1);
	}

}
