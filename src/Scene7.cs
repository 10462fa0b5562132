/*
 * Builds the finished-drink screen from the flavour and glass chosen in GameManager, animates the
 * Replay, Rate and TaptoEat objects, and shows an ad once one is ready. ButtonUp sets isSipping
 * and plays the sip sound, and ButtonDown clears it. While isSipping is set, Update shrinks the
 * flavour layer each frame until it is gone. Replay and Rate leave the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Scene7 : MonoBehaviour
{
    /// <summary>
    /// Read every frame by Update to decide whether to keep shrinking the flavour layer.
    /// </summary>
    private bool isSipping;
    /// <summary>
    /// Current x and y scale of the flavour layer.
    /// </summary>
    private float x;
    private float y;
    // Use this for initialization
    void Start()
    {
        //assigning flavour upgrade
        if (GameManager.Instance.itemSelect == 1)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("Kiwi");
        else if (GameManager.Instance.itemSelect == 2)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("orange");
        else if (GameManager.Instance.itemSelect == 3)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("charry");
        else if (GameManager.Instance.itemSelect == 4)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("pineapple");
        else if (GameManager.Instance.itemSelect == 5)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("gauva");
        else if (GameManager.Instance.itemSelect == 6)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("strawberry");
        else if (GameManager.Instance.itemSelect == 7)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("grapes");
        else if (GameManager.Instance.itemSelect == 8)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("mango");
        else if (GameManager.Instance.itemSelect == 9)
            GameObject.Find("WFlavourLayer").GetComponent<tk2dSprite>().SetSprite("apple");

        //assigning glass upgrade
        GameObject.Find("Glass").GetComponent<tk2dSprite>().SetSprite("glass-" + GameManager.Instance.GlassSelect);

        //sipping stuff
        isSipping = false;
        // Start at full scale, so the first sipping frame gives 0.997.
        x=y = 1f;


        // Pulse both buttons between full size and 0.95 without end.
        iTween.ScaleTo(GameObject.Find("Replay"), iTween.Hash("scale",new Vector3(0.95f,0.95f,0.9f),"speed",1f, "looptype", iTween.LoopType.pingPong));
        iTween.ScaleTo(GameObject.Find("Rate"), iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.9f), "speed", 1f, "looptype", iTween.LoopType.pingPong));
        // After 2 seconds both buttons spring into place, and after 4 seconds TaptoEat moves off
        // to x 12.19.
        iTween.MoveTo(GameObject.Find("Replay"), iTween.Hash("x", -2.14f, "y", -2.85f, "easetype", iTween.EaseType.spring, "delay", 2f));
        iTween.MoveTo(GameObject.Find("Rate"), iTween.Hash("x", 2.191527f, "y", -2.848776f, "easetype", iTween.EaseType.spring, "delay", 2f));
        iTween.MoveTo(GameObject.Find("TaptoEat"), iTween.Hash("x", 12.191527f, "y", -2.848776f, "easetype", iTween.EaseType.easeInElastic, "delay", 4f));


        Advertisement.Initialize("YOUR_GAME_ID", false);
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        // Checks once per frame until an ad is ready, then shows it once.
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }

    void ButtonUp()
    {
        isSipping = true;
        // Starts the sound only when it is silent, so repeated presses don't restart it.
        if (!GameObject.Find("SipSound").audio.isPlaying)
            GameObject.Find("SipSound").audio.Play();

    }

    void ButtonDown()
    {
        isSipping = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isSipping)
        {
            // From 1 at 0.003 per frame, shrinking stops after about 334 frames, and the last step
            // leaves the scale slightly below zero.
            if (x > 0f && y > 0f)
            {
                x -= 0.003f;
                y -= 0.003f;
                iTween.ScaleUpdate(GameObject.Find("WFlavourLayer"), iTween.Hash("scale", new Vector3(x, y, 0f)));
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // When Escape is pressed, this loads the previous scene in build order.
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }


    void Replay()
    {
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }
    void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.slushgame");
        
    }
   
}
