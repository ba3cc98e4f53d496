using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour
{
    int score;
    Text scoreText;
    // Start is called before the first frame update
    void Start()
    {
        scoreText = GetComponent<Text>();
        scoreText.text = score.ToString();
    }

   public void ScoreHit(int scoregain)
   {
  // Only the total is updated here; the text is refreshed every frame in Update, so the display
  // catches up on the next frame.
  score +=scoregain;
   }

    // Update is called once per frame
    void Update()
    {
         scoreText.text = score.ToString();
    }
}
