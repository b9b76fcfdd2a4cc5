/*
 * Keeps a single persistent instance: Awake destroys any later duplicate's whole GameObject and
 * keeps the first alive across scene loads.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
    private static BgSoundController instance;


    public static BgSoundController Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
