// Stand-in for SXChannel (the maker's channel SDK): the channel table handed to every IChannelLink.
using System.Collections.Generic;
using LitJson;
using SunX;
using UnityEngine;

namespace SXChannel
{
    public interface IChannelLink
    {
        void ChannelLink(object obj);
    }

    public class ChannelManager : SXSingleton<ChannelManager>
    {
        /// <summary>Empty unless a build sets it.</summary>
        public static string ChannelName = "";

        Dictionary<string, string> m_Values;
        readonly HashSet<IChannelLink> m_Linked = new HashSet<IChannelLink>();

        /// <summary>Reads the channel table (a JSON object of strings) and links every IChannelLink from then on.</summary>
        public void Init(string path)
        {
            TextAsset text = Resources.Load<TextAsset>(path);
            m_Values = text == null ? new Dictionary<string, string>() : JsonMapper.ToObject<Dictionary<string, string>>(text.text);
            var go = new GameObject("ChannelLinker");
            Object.DontDestroyOnLoad(go);
            go.AddComponent<ChannelLinker>();
        }

        /// <summary>Hands the table to each IChannelLink of a loaded scene or a new panel, once.</summary>
        internal void Link()
        {
            m_Linked.RemoveWhere(l => !(Object)l);
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (mb is IChannelLink link && m_Linked.Add(link))
                {
                    link.ChannelLink(m_Values);
                }
            }
        }
    }

    class ChannelLinker : MonoBehaviour
    {
        void Update()
        {
            SXSingleton<ChannelManager>.SP.Link();
        }
    }
}
