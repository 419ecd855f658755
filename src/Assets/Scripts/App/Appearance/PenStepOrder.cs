/*
 * Marks the Draw step complete in StepsOrderManager; DrawLine calls Skip after every third line.
 */
using UnityEngine;

namespace Refraction {
    public class PenStepOrder : MonoBehaviour {
        public void Skip() {
            StepsOrderManager.instance.SetStepCompleted(EventStepType.Draw);

        }
    }
}
