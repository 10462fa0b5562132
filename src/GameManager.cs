/*
 * Keeps shared selections in one lazily created static instance, so they outlive scene loads.
 */
using UnityEngine;

public class GameManager{

    private static GameManager instance = null;

    private GameManager() { }

    public static GameManager Instance
    {
        get
        { 
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public bool IsAdReady = false;

    /// <summary>
    /// Scene7 maps 1 to 9 to flavour sprites.
    /// </summary>
    public int itemSelect = 9;

    public int GlassSelect = 7;

    public float AdTimer = 60f;

}
