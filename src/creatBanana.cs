using UnityEngine;

public class creatBanana : MonoBehaviour
{
    GameObject banana;
    // Use this for initialization
    void Start()
    {
        // Call creat only after Start has run, because the prefab is loaded there.
        banana = Resources.Load<GameObject>("bzr2_sw30_hsxj_cod");        
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void creat()
    {
        Instantiate(banana);
    }
}
