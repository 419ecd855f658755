/*
 * Exposes named float values in the Inspector for debugging. Callers push a value by key through
 * UpdateMonitor on the static instance. The dictionary keeps the latest value per key, and the
 * serializable _monitor list mirrors it so the values show up in the Inspector. Each frame, Update
 * copies every key's current value into its list entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
    // usage as global variable: monitor.UpdateMonitor("example title",0);



    public class DebugMonitor : MonoBehaviour
    {

        public static DebugMonitor instance;

        [SerializeField]
        Dictionary<string, float> Monitor;

        [System.Serializable]
        public struct Entry
        {
            [HideInInspector]
            public string key;
            public float value;
        }

        public List<DebugMonitor.Entry> _monitor;

        // Use this for initialization
        void Start()
        {
            // The first DebugMonitor to start becomes the instance. Later ones keep their own data
            // but cannot be reached through it.
            if (instance == null)
            {
                instance = this;
            }
            Monitor = new Dictionary<string, float>();
            _monitor = new List<DebugMonitor.Entry>();

        }
        Entry tmp;
        // Update is called once per frame
        void Update()
        {
            for (int i = 0; i < _monitor.Count; i++)
            {
                tmp.key = _monitor[i].key;
                tmp.value = Monitor[tmp.key];
                _monitor[i] = tmp;
            }
        }

        public void UpdateMonitor(string key, float value)
        {
            // A new key gets both a dictionary entry and a list entry. This keeps every list key
            // present in the dictionary, so the lookup in Update finds it.
            if (!Monitor.ContainsKey(key))
            {
                Entry TmpEntry;
                TmpEntry.key = key;
                TmpEntry.value = value;
                Monitor.Add(key, value);
                _monitor.Add(TmpEntry);
            }
            Monitor[key] = value;
        }
    }

}
