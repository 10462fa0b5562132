/*
 * Sets up the pouring scene for the chosen flavour and glass, then runs the pour. Start skins
 * three layers by itemSelect and picks the glass sprite from GlassSelect. ButtonFilling stretches
 * the pour stream and grows the glass layer over 3 s. When that growth ends, iTween calls
 * LayerFill by name on this object, which hides the stream, drops in the straw and brings in Next.
 */
using UnityEngine;

public class Scene6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Values 1 to 9 each choose the slush, pouring and glass-fill sprites. Any other value
		// keeps the scene's own sprites.
		if (GameManager.Instance.itemSelect == 1) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("Kiwi-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("kiwi-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("kiwi");
			
		}
		else if (GameManager.Instance.itemSelect == 2) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("orange-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("orange-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("orange");
			
		}
		else if (GameManager.Instance.itemSelect == 3) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("charry-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("charry-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("charry");
			
		}
		else if (GameManager.Instance.itemSelect == 4) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("pineapple-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("pineapple-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("pineapple");
			
		}
		else if (GameManager.Instance.itemSelect == 5) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("guava-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("guava-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("guava");
			
		}
		else if (GameManager.Instance.itemSelect == 6) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("strawberry-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("strawberry-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("strawberry");
			
		}
		else if (GameManager.Instance.itemSelect == 7) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("grapes-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("grapes-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("grapes");
			
		}
		else if (GameManager.Instance.itemSelect == 8) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("mango-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("mango-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("mango");
			
		}
		else if (GameManager.Instance.itemSelect == 9) {
			
			GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("apple-slush");
			GameObject.Find("PourLayer").GetComponent<tk2dSprite>().SetSprite("apple-pouring");
			GameObject.Find("GlassLayer").GetComponent<tk2dSprite>().SetSprite("charry");
			
		}

		// Order 9 draws the stars above the layers under them.
		GameObject.Find ("StarPart").renderer.sortingOrder = 9;
		// The name is built from the stored pick, so GlassSelect 3 gives "glass-3". That sprite
		// name has to exist in the sprite collection.
		GameObject.Find ("Glass").GetComponent<tk2dSprite> ().SetSprite ("glass-"+GameManager.Instance.GlassSelect);
	
	}

	/// <summary>
	/// Switches the knob sprite on and starts the pour. It then removes the knob's tk2dButton
	/// component and plays the click and water sounds.
	/// </summary>
	void ButtonFilling () {

		GameObject.Find ("Button").GetComponent<tk2dSprite> ().SetSprite ("nob-on");
		// The stream stretches to 1.4 times its height in 1 s, while the glass fill below takes 3
		// s.
		iTween.ScaleTo(GameObject.Find("PourLayer"),iTween.Hash("scale",new Vector3(1f,1.4f,0f),"time",1.0f,"looptype",iTween.LoopType.none));
		// Growing to full size over 3 s linearly reads as the glass filling. When it ends,
		// LayerFill runs.
		iTween.ScaleTo(GameObject.Find("GlassLayer"),iTween.Hash("scale",new Vector3(1f,1f,0f),"time",3.0f,"easetype",iTween.EaseType.linear, "oncomplete", "LayerFill","oncompletetarget", gameObject));
		Destroy(GameObject.Find ("Button").GetComponent<tk2dButton>());
		GameObject.Find ("Click").audio.Play ();
		GameObject.Find ("WaterSound").audio.Play ();

	}

	/// <summary>
	/// The stream shrinks away in 1 s. The straw drops in after 1 s and Next after 3 s, and ten
	/// stars are emitted in one burst.
	/// </summary>
	void LayerFill () {
	
		iTween.ScaleTo(GameObject.Find("PourLayer"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",1.0f,"looptype",iTween.LoopType.none));
		iTween.MoveTo (GameObject.Find ("Straw"), iTween.Hash ("x", 0.1517318f, "y", -2.42827f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
		iTween.MoveTo (GameObject.Find ("Next"), iTween.Hash ("x", 2.21f, "y", -3.33f, "easetype", iTween.EaseType.spring, "delay", 3.0f));
		GameObject.Find ("StarPart").particleSystem.Emit (10);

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
