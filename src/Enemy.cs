/*
 * Takes damage on each particle collision, using the player's weapon damage minus armor, and at
 * zero HP adds score, spawns a death effect and destroys itself. Start must run first, since it
 * adds the collider and finds the ScoreBoard and PlayerController that hits and death rely on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{
    [SerializeField] int ScoreGain = 12;
    [SerializeField] float HP = 100f;
    [SerializeField] float Armor = 5f;

     [SerializeField] GameObject deathFX;
     [SerializeField] Transform parent;
     ScoreBoard scoreBoard;
     PlayerController pc;

    // Start is called before the first frame update
    void Start()
    {
        AddNonTriggerBoxCollider();
        scoreBoard = FindObjectOfType<ScoreBoard>();
        pc = FindObjectOfType<PlayerController>();
    }

    void AddNonTriggerBoxCollider()
    {
        var collider = gameObject.AddComponent<BoxCollider>();
        collider.isTrigger = false;
    }
    void OnParticleCollision(GameObject other) {
        // Stops a second death when more particles arrive before Destroy takes effect.
        if (HP <= 0)
        {
            return;
        }
            float Dmg = pc.GetDamage();
        DmgSequence(Dmg);
            if (HP <= 0)
            {
                DeathSequence();
            }
        
    }
    
    private void DmgSequence(float damage)
    {
        float totaldamage = damage - Armor;
        // Floors damage at 1, so 3 damage against 5 armor still removes 1 HP.
        if (totaldamage <=1)
        {
            totaldamage = 1;
        }
        HP -= totaldamage;
    }

    void DeathSequence(){
        scoreBoard.ScoreHit(ScoreGain);
       GameObject fx = Instantiate(deathFX,transform.position,Quaternion.identity);

        fx.transform.parent= parent;
        Destroy(gameObject);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
