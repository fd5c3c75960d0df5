using UnityEngine;

public class delateSelf : MonoBehaviour
{
    float timer;
    float x;
    // Use this for initialization
    void Start()
    {
        timer = Time.time;
        // The x position is read once, so later moves of GameObject_col are not seen.
        x = GameObject.Find("GameObject_col").transform.position.x;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Destroys itself once 0.7 seconds have passed, and only when the stored x equals 1.
        if (Time.time - timer > 0.7f && x == 1)
        {
            Destroy(gameObject);
        }
    }
}
