using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class CallCount : MonoBehaviour
    {
        // ── Inspector ──────────────────────────────────────────
        [Header("Gate Settings")]
        [Tooltip("Number of times Trigger() must be called before onGateOpen fires.")]
        public int requiredCalls = 3;

        [Tooltip("If true, the gate can only fire once. Further Trigger() calls after firing do nothing until Reset() is called.")]
        public bool fireOnce = true;

        [Header("Debug/Output")]
        [ReadOnly] public int currentCalls;
        [ReadOnly] public bool hasFired;

        [Header("Events")]
        public UnityEvent onCallsComplete;

        [Tooltip("Optional - fires every time Trigger() is called, before the gate check.")]
        public UnityEvent onEachCall;

        // ── Public API ─────────────────────────────────────────

        /// <summary>Call this from any script or button that should count toward the gate.</summary>
        public void Trigger()
        {
            // With fireOnce, calls after firing are ignored entirely, onEachCall included, until
            // Reset.
            if (hasFired && fireOnce)
                return;

            currentCalls++;
            onEachCall.Invoke();

            // Uses >= so a requiredCalls of zero or less fires on the first call.
            if (currentCalls >= requiredCalls)
            {
                hasFired = true;
                onCallsComplete.Invoke();

                // In repeat mode the gate fires every requiredCalls calls. Example: with 3 it
                // fires on calls 3, 6 and 9. hasFired stays true but only blocks when fireOnce is
                // set.
                if (!fireOnce)
                    currentCalls = 0; // auto-reset for repeat use
            }
        }

        /// <summary>Resets the call counter and allows the gate to fire again.</summary>
        public void Reset()
        {
            currentCalls = 0;
            hasFired = false;
        }
    }
}
