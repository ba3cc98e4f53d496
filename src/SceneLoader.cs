/*
 * Loads scene index 1 about 3.8 seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneLoader : MonoBehaviour
{
    void Start()
    {
       Invoke("LoadFirstScene",3.8f);
    }

    
    void LoadFirstScene()
{
    SceneManager.LoadScene(1);
}

}
