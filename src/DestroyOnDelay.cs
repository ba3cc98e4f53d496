using UnityEngine;

public class DestroyOnDelay : MonoBehaviour
{
    [SerializeField] float destroyDelay = 5f;
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object destroyDelay seconds after it starts, 5 by default.
        Destroy(gameObject, destroyDelay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
