/*
 * Deactivates its own GameObject when Start first runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class HideGameObjectScript : MonoBehaviour
{
    void Start()
    {
        gameObject.SetActive(false);
    }
}
