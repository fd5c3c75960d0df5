// Stand-in for SunX (the maker's framework): singletons, events, executors, saves, timers, config tables and Loom.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

namespace SunX
{
    public class SXSingleton<T> where T : class, new()
    {
        static T s_Instance;

        public static T SP
        {
            get { return s_Instance ?? (s_Instance = new T()); }
        }
    }

    public delegate void SXEventHandler(string tag, params object[] args);

    public class SXEventManager : SXSingleton<SXEventManager>
    {
        readonly Dictionary<string, List<KeyValuePair<object, SXEventHandler>>> m_Events = new Dictionary<string, List<KeyValuePair<object, SXEventHandler>>>();

        /// <summary>One handler per tag and owner: a second add replaces the first.</summary>
        public void AddEvent(string tag, SXEventHandler handler, object owner)
        {
            if (!m_Events.TryGetValue(tag, out var list))
            {
                m_Events[tag] = list = new List<KeyValuePair<object, SXEventHandler>>();
            }
            int index = list.FindIndex(p => p.Key == owner);
            if (index >= 0)
            {
                list[index] = new KeyValuePair<object, SXEventHandler>(owner, handler);
            }
            else
            {
                list.Add(new KeyValuePair<object, SXEventHandler>(owner, handler));
            }
        }

        public void RemoveEvent(string tag, object owner)
        {
            if (m_Events.TryGetValue(tag, out var list))
            {
                list.RemoveAll(p => p.Key == owner);
            }
        }

        public void RemoveAllEvent(object owner)
        {
            foreach (var list in m_Events.Values)
            {
                list.RemoveAll(p => p.Key == owner);
            }
        }

        /// <summary>Calls the tag's handlers in the order added, over a copy, so a handler may add or remove.</summary>
        public void ExecuteEvent(string tag, params object[] args)
        {
            if (m_Events.TryGetValue(tag, out var list))
            {
                foreach (var pair in list.ToArray())
                {
                    pair.Value(tag, args);
                }
            }
        }
    }

    public class SXExecuteMgr : SXSingleton<SXExecuteMgr>
    {
        Action[] m_Handlers = new Action[0];

        public void Init(int count)
        {
            m_Handlers = new Action[count];
        }

        public void RegisterHandler(int tag, Action handler)
        {
            m_Handlers[tag] = handler;
        }

        public void ExecuteHandler(int tag)
        {
            m_Handlers[tag]?.Invoke();
        }
    }

    /// <summary>Text files in a folder of the app under persistentDataPath.</summary>
    public class SXSaveData : SXSingleton<SXSaveData>
    {
        string m_Folder;

        public void Init(string identifier)
        {
            m_Folder = Path.Combine(Application.persistentDataPath, identifier);
            Directory.CreateDirectory(m_Folder);
        }

        public bool isExists(string name)
        {
            return File.Exists(Path.Combine(m_Folder, name));
        }

        public string ReadData(string name)
        {
            return File.ReadAllText(Path.Combine(m_Folder, name));
        }

        public void WriteData(string name, string data)
        {
            File.WriteAllText(Path.Combine(m_Folder, name), data);
        }
    }

    public delegate void SXScheduleHandler(float dlt);

    /// <summary>Timers in scaled time, ticked by SXDirector.</summary>
    public class SXSchedule : SXSingleton<SXSchedule>
    {
        class Timer
        {
            public SXScheduleHandler Handler;
            public object Owner;
            public float Interval;
            public float Next;
            public int Repeat;
            public bool Paused;
            public bool Removed;
        }

        readonly List<Timer> m_Timers = new List<Timer>();

        /// <summary>Calls handler after delay, then every interval, repeat times (-1 for ever).</summary>
        public void AddScheduleTimer(SXScheduleHandler handler, object owner, float interval, float delay, int repeat, int priority, bool paused)
        {
            RemoveSchedule(handler, owner);
            m_Timers.Add(new Timer { Handler = handler, Owner = owner, Interval = interval, Next = delay, Repeat = repeat, Paused = paused });
        }

        Timer find(SXScheduleHandler handler, object owner)
        {
            return m_Timers.Find(t => t.Owner == owner && t.Handler == handler);
        }

        public void PauseShcedule(SXScheduleHandler handler, object owner)
        {
            Timer t = find(handler, owner);
            if (t != null) t.Paused = true;
        }

        public void ResumeShcedule(SXScheduleHandler handler, object owner)
        {
            Timer t = find(handler, owner);
            if (t != null) t.Paused = false;
        }

        public void RemoveSchedule(SXScheduleHandler handler, object owner)
        {
            Timer t = find(handler, owner);
            if (t != null)
            {
                t.Removed = true;
                m_Timers.Remove(t);
            }
        }

        internal void Update(float dt)
        {
            foreach (Timer t in m_Timers.ToArray())
            {
                if (t.Paused || t.Removed)
                {
                    continue;
                }
                t.Next -= dt;
                while (t.Next <= 0 && !t.Paused && !t.Removed)
                {
                    if (t.Repeat > 0 && --t.Repeat == 0)
                    {
                        RemoveSchedule(t.Handler, t.Owner);
                    }
                    t.Next += t.Interval > 0 ? t.Interval : -t.Next;
                    t.Handler(t.Interval);
                    if (t.Interval <= 0)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>Runs queued actions on the main thread in a later frame (from SXDirector's Update).</summary>
    public static class Loom
    {
        static readonly List<KeyValuePair<int, Action<object>>> s_Queue = new List<KeyValuePair<int, Action<object>>>();

        public static void Initialize()
        {
            // The director runs the queue from its Update.
            _ = SXDirector.SP;
        }

        public static void QueueOnMainThread(Action<object> action)
        {
            lock (s_Queue)
            {
                s_Queue.Add(new KeyValuePair<int, Action<object>>(Time.frameCount, action));
            }
        }

        internal static void Run()
        {
            KeyValuePair<int, Action<object>>[] due;
            lock (s_Queue)
            {
                due = s_Queue.FindAll(p => p.Key < Time.frameCount).ToArray();
                s_Queue.RemoveAll(p => p.Key < Time.frameCount);
            }
            foreach (var pair in due)
            {
                pair.Value(null);
            }
        }
    }

    /// <summary>The encrypted SDK configs are not shipped and nothing here decodes them.</summary>
    public static class SXEncrypt
    {
        public static string DecryptToString(byte[] data, byte[] key)
        {
            throw new NotSupportedException("SXEncrypt: decryption is not part of this build");
        }
    }

    public interface ITabItemWith1Key<TKey>
    {
        TKey GetKey1();
    }

    /// <summary>A JSON array of TItem, keyed by GetKey1.</summary>
    public class CCfg1KeyMgrTemplate<TMgr, TKey, TItem> : SXSingleton<TMgr> where TMgr : class, new() where TItem : ITabItemWith1Key<TKey>
    {
        protected Dictionary<TKey, TItem> m_ItemTable;

        public Dictionary<TKey, TItem> ItemTable
        {
            get { return m_ItemTable; }
        }

        public virtual bool Init(TextAsset text)
        {
            if (text == null)
            {
                return false;
            }
            m_ItemTable = new Dictionary<TKey, TItem>();
            foreach (TItem item in JsonMapper.ToObject<List<TItem>>(text.text))
            {
                m_ItemTable.Add(item.GetKey1(), item);
            }
            return true;
        }

        public TItem GetConfig(TKey key)
        {
            return m_ItemTable.TryGetValue(key, out TItem item) ? item : default(TItem);
        }
    }

    /// <summary>A JSON array of TItem, grouped by GetKey1 in file order.</summary>
    public class CCfg1GroupMgrTemplate<TMgr, TKey, TItem> : SXSingleton<TMgr> where TMgr : class, new() where TItem : ITabItemWith1Key<TKey>
    {
        protected Dictionary<TKey, List<TItem>> m_ItemTable;

        public virtual bool Init(TextAsset text)
        {
            if (text == null)
            {
                return false;
            }
            m_ItemTable = new Dictionary<TKey, List<TItem>>();
            foreach (TItem item in JsonMapper.ToObject<List<TItem>>(text.text))
            {
                if (!m_ItemTable.TryGetValue(item.GetKey1(), out List<TItem> group))
                {
                    m_ItemTable[item.GetKey1()] = group = new List<TItem>();
                }
                group.Add(item);
            }
            return true;
        }

        public List<TItem> GetGroup(TKey key)
        {
            return m_ItemTable.TryGetValue(key, out List<TItem> group) ? group : null;
        }
    }
}

namespace SunX.Attribute
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SXMinAttribute : System.Attribute
    {
        public SXMinAttribute(int min)
        {
        }
    }
}
