/*
 * Runs a selection screen. Start sets nine icons pulsing at speeds of 1, 2 or 3 and raises the
 * particle object's sorting order. FlavoureSelect stores the chosen number on the shared
 * GameManager instance, slides Next in after one second, plays a click and fires particles.
 * NextLevelLoad moves one scene forward by build index.
 */
using UnityEngine;




	public class Scene3 : MonoBehaviour {

		

void Start () {
		
// Each icon scales toward 0.95, 0.95, 0.9 and back without end; the mixed speeds keep neighbouring
// icons out of step.
iTween.ScaleTo(GameObject.Find("Icon1"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 1.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon2"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 2.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon3"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 1.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon4"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 3.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon5"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 2.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon6"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 3.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon7"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 1.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon8"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 2.0f, "looptype",iTween.LoopType.pingPong));
iTween.ScaleTo(GameObject.Find("Icon9"), iTween.Hash("scale", new Vector3(0.95f,0.95f,0.9f), "speed", 1.0f, "looptype",iTween.LoopType.pingPong));
	
	
	GameObject.Find("ParticlePl").renderer.sortingOrder = 3;
	
	
	
	
	
	
	
	
}
 
void FlavoureSelect (int select) {



















	// Repeated selections overwrite the stored value, so only the last choice is kept.
	GameManager.Instance.itemSelect = select;
	
	// A one second delay holds the Next object back before it springs to its target position.
	iTween.MoveTo(GameObject.Find("Next"), iTween.Hash("x", 2.21f,"y", -3.33f, "easetype", iTween.EaseType.spring, "delay", 1.0f));
	GameObject.Find("Click").audio.Play();
	
	GameObject.Find("ParticlePl").particleSystem.Play();

	
}
void NextLevelLoad () {
	


Application.LoadLevel(Application.loadedLevel+1);

	}



	void Update (){
			// Returns to the previous scene by build index, once per press.
			if (Input.GetKeyDown(KeyCode.Escape))
			
			Application.LoadLevel(Application.loadedLevel-1);
			
			
			
			
		}



}
