/*
 * Button handler that opens a URL given by the channel layer through ChannelLink, read from the
 * "Key1" entry of a string dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SXChannel;
using UnityEngine.Events;
public class RateOpenUrlScript : MonoBehaviour, IChannelLink
{
    Button m_Btn;
    string m_URL;
    void Start()
    {
        
        m_Btn = gameObject.GetComponent<Button>();
        m_Btn.onClick.AddListener(onClickBtn);
        

    }

    private void onClickBtn()
    {
        // Opens whatever m_URL holds at click time, so a later ChannelLink changes the target.
        Application.OpenURL(m_URL);
    }

    public void ChannelLink(object obj)
    {
        Dictionary<string, string> dicValues = obj as Dictionary<string, string>;

        m_URL = dicValues["Key1"];
    }
}
