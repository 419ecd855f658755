// Stand-in for UnityEngine.Events: UnityEvent keeps its listeners and calls them in order, as Unity's does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
        internal UnityEventBase CloneEvent()
        {
            var copy = (UnityEventBase)MemberwiseClone();
            typeof(UnityEventBase).GetField("calls", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(copy, new List<Delegate>(calls));
            return copy;
        }
        protected void Add(Delegate d) { if (d != null) calls.Add(d); }
        /// <summary>
        /// Only the last matching listener is removed here, unlike Unity, whose RemoveListener
        /// removes every runtime listener with the same target and method.
        /// </summary>
        protected void Remove(Delegate d) { int i = calls.FindLastIndex(c => Equals(c, d)); if (i >= 0) calls.RemoveAt(i); }
        protected void Call(params object[] args)
        {
            foreach (Delegate d in calls.ToList())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e)
                {
                    StandIn.Host.Exceptions.Add(e.InnerException);
                    Debug.LogException(e.InnerException);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Call();
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Call(arg0);
    }
}
