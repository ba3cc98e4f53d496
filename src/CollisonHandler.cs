/*
 * On any trigger contact, shows the death effect and reloads scene index 1 after LevelLoadDelay
 * seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisonHandler : MonoBehaviour
{
  [SerializeField] GameObject deathfx;
  [SerializeField] float LevelLoadDelay=2f;

 
   private void OnTriggerEnter(Collider other) { 
       StartDeathSequence();
       deathfx.SetActive(true);
   }

   private void StartDeathSequence(){ 
    // Calls OnPlayerDeath on every component of this GameObject, such as PlayerController.
    SendMessage("OnPlayerDeath");
    Invoke("ReloadLevel",LevelLoadDelay);
}
   private void ReloadLevel() {
       SceneManager.LoadScene(1);
   }
}
