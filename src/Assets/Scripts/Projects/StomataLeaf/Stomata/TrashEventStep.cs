/*
 * Completes the DragInTrash step once every PutOnTrash in putOn reports its slice as in the trash;
 * the first instance to wake becomes the shared instance.
 */
using UnityEngine;

namespace StomataLeaf {
    public class TrashEventStep : MonoBehaviour {
        public static TrashEventStep instance;

        public PutOnTrash[] putOn;
        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void CompleteMoveToTrash()
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.DragInTrash))
            {
                var counter = 0;
                for (int i = 0; i < putOn.Length; i++)
                {
                    if (putOn[i].isInTrash)
                    {
                        counter++;
                    }
                }

                // With three slices and two in the trash, counter 2 misses 3 and nothing happens;
                // an empty putOn completes at once.
                if (counter == putOn.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
        }
    }
}
