/*
 * Moves the ship within a clamped local rectangle from the Horizontal and Vertical axes, tilts it
 * from position and input, and turns particle-based guns on while Fire1 is held. OnPlayerDeath,
 * received as a message, stops movement, rotation and firing, but Escape still quits. Enemies read
 * GetDamage for each particle hit.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [Header("Movement Based")]
    [SerializeField] float xSpeed = 4f;
    [SerializeField] float ySpeed = 4f;
    [SerializeField] float postionPitchFactor = -2f;
    [SerializeField] float controlPitchFactor = -30f;
    [SerializeField] float positionYawFactor = 0.5f;
    [SerializeField] float controlRollFactor = -30f;

    [Header("Screen Position")]
    [SerializeField] float xRange = 15f;
    [SerializeField] float yRange = 10f;

    [SerializeField] GameObject[] bullets = new GameObject[1];

    [Header("Weapon")]
    [SerializeField] float damage = 10f;
    bool isPlayerAlive = true;

    float xThrow;
    float yThrow;
    float fire;
    float escape;
    // Start is called before the first frame update
    void Start()
    {
        addTriggerBoxCollider();
    }
    private void addTriggerBoxCollider()
    {
        // A kinematic Rigidbody lets the trigger collider raise trigger events while the ship is
        // moved through its transform.
        Collider boxCollider = gameObject.AddComponent<BoxCollider>();
        Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
        boxCollider.isTrigger = true;
        rigidbody.isKinematic = true;
    }

    void OnPlayerDeath(){
        isPlayerAlive = false;
        // Turns the guns off, since ProcessFire no longer runs to do it.
        ActivateGuns(false);
    }

    void Update()
    {
        if (isPlayerAlive)
        {
            ProcessTranslation();
            // Runs after translation, so rotation uses this frame's position and axis values.
            ProcessRotation();
            ProcessFire();
        }

           GetMeOutOfHere();
      
    }
     void GetMeOutOfHere()
     {
        if (Input.GetKey("escape"))
        {
        print("Esc Pressed");
        Application.Quit();
        }
      
     }
    public float GetDamage()
    {
        return damage;
    }

    void ProcessTranslation()
    {
        xThrow = Input.GetAxis("Horizontal");
        float xOffset = xThrow * xSpeed * Time.deltaTime;
        float rawnewposX = transform.localPosition.x + xOffset;
        // Clamps each frame: at x=14.9 with full throw, speed 4 and deltaTime 0.05, the raw 15.1
        // is held at 15.
        float newPosX = Mathf.Clamp(rawnewposX, -xRange, xRange);
        yThrow = Input.GetAxis("Vertical");
        float yOffset = yThrow * ySpeed * Time.deltaTime;
        float rawnewposY = transform.localPosition.y + yOffset;
        float newPosY = Mathf.Clamp(rawnewposY, -yRange, yRange);
        transform.localPosition = new Vector3(newPosX, newPosY, transform.localPosition.z);
    }

    void ProcessRotation()
    {
        // Pitch mixes height and input: y=2 and yThrow=0.5 give 2*-2 + 0.5*-30 = -19 degrees.
        float positionPitch = transform.localPosition.y * postionPitchFactor;
        float controlPitch = yThrow * controlPitchFactor;
        float pitch = positionPitch + controlPitch;
        float positionYaw = transform.localPosition.x * positionYawFactor;
        float controlRoll = xThrow * controlRollFactor;
        transform.localRotation = Quaternion.Euler(pitch, positionYaw, controlRoll);
    }
    void ProcessFire()
    {
        fire = Input.GetAxis("Fire1");
        if (fire != 0)
        {
            print("firepressed");
            ActivateGuns(true);
        }
        else
        {
            ActivateGuns(false);
        }
    }
    void ActivateGuns(bool status)
    {
        foreach (GameObject bullet in bullets)
        {
            var emissionModule = bullet.GetComponent<ParticleSystem>().emission;
            // Only emission toggles, so particles already fired keep flying; each entry must hold
            // a ParticleSystem.
            emissionModule.enabled = status;
        }
    }

}
