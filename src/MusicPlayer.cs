/*
 * Keeps one music player across scene loads; any later duplicate destroys itself in Awake.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{

private void Awake() {
    int musicPlayerCount=FindObjectsOfType<MusicPlayer>().Length;
    if (musicPlayerCount >1)
    {
        Destroy(gameObject);
    }
    else{
                DontDestroyOnLoad(gameObject);
    }

}

}
