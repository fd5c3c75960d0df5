using UnityEngine;

public class scrollTDP : MonoBehaviour
{

    private GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        // Only one prefab load at start; each spawn then clones it.
        bullet=Resources.Load<GameObject>("bzr2_sw18_yxtdp");
        timer = Time.time;
    }

    // Update is called once per frame
    private float timer;
    void Update()
    {
        if (Time.time- timer > 0.3f)
        {
            GameObject zd = Instantiate(bullet);
            zd.transform.position=this.transform.position;
            zd.transform.Rotate(new Vector3(0,0,Random.Range(-30,30)));
            // Int Random.Range excludes the max: tilt is -30..29 degrees, sideways force
            // -180..-121.
            zd.GetComponent<Rigidbody2D>().AddRelativeForce(new Vector2(Random.Range(-180,-120),200));
            timer = Time.time;
        }
    }
}
