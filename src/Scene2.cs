/*
 * Plays a scripted tutorial sequence by tweening scene objects found by name with iTween and
 * chaining steps through iTween's oncomplete callbacks. BottleCap's bottle rotation ends by
 * calling WaterFilling, whose mask tween ends in WaterFull, whose bottle move ends in NextBtn, so
 * each step starts only after the previous animation finishes. Every method looks its objects up
 * again with GameObject.Find, so the scene must hold objects with exactly these names.
 * NextLevelLoad shows an interstitial ad, resets the game manager's ad timer and loads the next
 * build index after a one-second wait, while Escape loads the previous one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene2 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        GameObject handTutorial = GameObject.Find("Hand");

        iTween.MoveTo(handTutorial, iTween.Hash("x", -1.6f, "y", 2.4f, "easetype", iTween.EaseType.spring, "delay", 1f));

        GameObject waterPart = GameObject.Find("WaterPart");
        GameObject starPart = GameObject.Find("StarPart");

        // Both particle systems get sorting order 3, and WaterFull later gives the water order 2
        // so it draws below them.
        waterPart.renderer.sortingOrder = 3;
        starPart.renderer.sortingOrder = 3;    
	}

    private void MechineCap()
    {
        GameObject machineCap = GameObject.Find("MachineCap");
        GameObject bottle = GameObject.Find("Bottle");
        GameObject handTutorial = GameObject.Find("Hand");
        GameObject clickSound = GameObject.Find("Click");

        iTween.MoveTo(machineCap, iTween.Hash("x", 10f, "y", 2.32f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(bottle, iTween.Hash("x", 2.217616f, "y", 1.688861f, "easetype", iTween.EaseType.spring, "delay", 1f));
        iTween.MoveTo(handTutorial, iTween.Hash("x", 1.208114f, "y", 3.344171f, "easetype", iTween.EaseType.spring, "delay", 2f));

        clickSound.audio.Play();
        // Removing the tk2dButton component makes this step run once, since the machine cap no
        // longer has a button to click.
        Destroy(machineCap.GetComponent<tk2dButton>());
    }

    private void BottleCap()
    {
        GameObject cap = GameObject.Find("Cap");
        GameObject handTutorial = GameObject.Find("Hand");
        GameObject bottle = GameObject.Find("Bottle");
        GameObject clickSound = GameObject.Find("Click");
       
        cap.SetActive(false);

        iTween.MoveTo(handTutorial, iTween.Hash("x", -11.6f, "y", 2.4f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(bottle, iTween.Hash("x", 2.366853f, "y", 3.100876f, "easetype", iTween.EaseType.spring));
        // iTween sends the oncomplete name as a message to oncompletetarget, so renaming
        // WaterFilling without changing this string silently breaks the chain.
        iTween.RotateTo(bottle, iTween.Hash("z", 103f, "easetype", iTween.EaseType.linear, "delay", 1f, "oncomplete", "WaterFilling", "oncompletetarget", gameObject));

        clickSound.audio.Play();    
    }

    private void WaterFilling()
    {
        GameObject waterPart = GameObject.Find("WaterPart");
        GameObject mask = GameObject.Find("Mask");
        GameObject waterSound = GameObject.Find("WaterSound");

        waterPart.particleSystem.Play();

        // The mask rises to y 2.95 over 2 seconds after a 0.5 second delay, and WaterFull runs
        // once it arrives.
        iTween.MoveTo(mask, iTween.Hash("y", 2.95f, "easetype", iTween.EaseType.spring, "time", 2f, "delay", 0.5f, "oncomplete", "WaterFull", "oncompletetarget", gameObject));

        waterSound.audio.Play();
    }

    private void WaterFull()
    {
        GameObject waterPart = GameObject.Find("WaterPart");
        GameObject bottle = GameObject.Find("Bottle");
        GameObject water = GameObject.Find("Water");

        waterPart.particleSystem.Stop();

        // The bottle turns back to 0 while the move below waits 0.5 seconds, then carries it off
        // and triggers NextBtn.
        iTween.RotateTo(bottle, iTween.Hash("z", 0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(bottle, iTween.Hash("x", 12.217616f, "y", 5.55f, "easetype", iTween.EaseType.spring, "delay", 0.5f, "oncomplete", "NextBtn", "oncompletetarget", gameObject));
      
        water.renderer.sortingOrder = 2;      
    }

    private void NextBtn()
    {
        GameObject machineCap = GameObject.Find("MachineCap");
        GameObject nextButton = GameObject.Find("Next");
        GameObject yeahKidsSound = GameObject.Find("YeahKids");
        GameObject starPart = GameObject.Find("StarPart");

        iTween.MoveTo(machineCap, iTween.Hash("x", 0f, "y", 2.32f, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(nextButton, iTween.Hash("x", 2.21f, "y", -3.33f, "easetype", iTween.EaseType.spring, "delay", 1f));

        yeahKidsSound.audio.Play();
        starPart.particleSystem.Play();
    }

    private void NextLevelLoad()
    {   
        AdsHandler.Instance.ShowAdmobInterstitial();

        GameManager.Instance.AdTimer = 60f;
        // The coroutine is started by name, so this string must match the method below.
        this.StartCoroutine("next");
    }

    IEnumerator next()
    {
        yield return new WaitForSeconds(1f);
        // One second after the ad call, this loads the level whose build index follows the current
        // one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

	// Update is called once per frame
	void Update ()
    {
        // GetKeyDown is true only in the frame the key goes down, so a held key steps back once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }
}
