using UnityEngine;

/// <summary>
/// Lives across scene loads and counts down to the next interstitial.
/// </summary>
public class SoundController : MonoBehaviour {

	static SoundController instance;
	
	// Use this for initialization
	void Start () 
	{
		// The menu loaded again brings its own copy; only the first one is kept.
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
		if (!GameManager.Instance.IsAdReady)
		{
			// The timer only runs while no ad is ready.
			GameManager.Instance.AdTimer -=Time.deltaTime;
			if(GameManager.Instance.AdTimer <= 0)
			{
				// Reset to 60 seconds; the flag is set before the request, so it is made only once
				// per cycle.
				GameManager.Instance.AdTimer = 60;
				if(!GameManager.Instance.IsAdReady)
				{
					GameManager.Instance.IsAdReady = true;
					AdsHandler.Instance.InitializeAdmobInterstitial();
				}
				
			}
			
		}	
	}
}
