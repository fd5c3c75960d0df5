using UnityEngine;
using SunX;

public class TKbackSceen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The caller, such as a button event, passes the scene to load.
    /// </summary>
    public void toScreen(string path)
    {
        SXDirector.SP.LoadScene(path);
    }
}
