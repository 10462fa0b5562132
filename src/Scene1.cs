/*
 * Runs a title screen. Start tweens objects looked up by name into place, loops a pulse on Play
 * and starts the background sound. The other methods load the next scene, open web pages or quit
 * on Escape.
 */
using UnityEngine;



using System;


/// <summary>
/// Attribute whose constructor discards the given type and keeps no state.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute {public MonoPInvokeCallbackAttribute (Type type){}} 

	public class Scene1 : MonoBehaviour {

		

void Start () {

iTween.MoveTo(GameObject.Find("Glass"), iTween.Hash("x", -0.05028302f,"y", -1.36903f, "easetype", iTween.EaseType.spring, "delay", 2.0f));
iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", 0f,"y", 0f, "easetype", iTween.EaseType.spring, "delay", 3.0f));
iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("scale",new Vector3(0.95f,0.95f,0.9f),"speed", 2.0f, "looptype",iTween.LoopType.pingPong));

GameObject.Find("Smoke").renderer.sortingOrder = 1;

	// The check avoids calling Play again on a source that is already playing.
	if(!GameObject.Find("BgSound").audio.isPlaying){

		GameObject.Find("BgSound").audio.Play();
	}	
}

void NextLevelLoad () {
		GameObject.Find("Click").audio.Play();

	// Loads the scene one past the current build index; for example, index 0 leads to 1.
	Application.LoadLevel(Application.loadedLevel+1);

	}
void Policy () {
		




		Application.OpenURL("http://www.game-studio.example/privacy-policy/");
		
	}

	void Morebtn () {
		




		Application.OpenURL("https://play.google.com/store/search?q=sampledeveloper&c=apps&hl=en");
		
	}




void Update (){



if (Input.GetKeyDown(KeyCode.Escape)) 

Application.Quit();




}

}
