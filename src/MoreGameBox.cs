/*
 * Opens the URL passed in with Application.OpenURL.
 */
using UnityEngine;

public class MoreGameBox : MonoBehaviour
{

    public void ClickRate(string url)
    {
        Application.OpenURL(url);
    }
}
