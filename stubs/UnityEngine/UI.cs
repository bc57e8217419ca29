// A plain stand-in for Unity's UI and events, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        List<UnityAction> persistent = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // The editor's wiring: a call on a script that Instantiate points at the copy.
        public void AddPersistentListener(UnityAction call)
        {
            persistent.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in persistent.Concat(listeners).ToList())
            {
                call();
            }
        }

        internal UnityEvent Copy(Dictionary<object, object> map)
        {
            var e = new UnityEvent();
            foreach (var call in persistent)
            {
                e.persistent.Add(call.Target != null && map.TryGetValue(call.Target, out object t) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), t, call.Method) : call);
            }
            return e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour, EventSystems.IPointerDownHandler
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public bool held;

        protected bool IsPressed()
        {
            // Returns the public held field; Unity's Selectable derives this from pointer state.
            return held;
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field, with none of Unity's clamping or onValueChanged.
        /// </summary>
        public float value;
    }
}
