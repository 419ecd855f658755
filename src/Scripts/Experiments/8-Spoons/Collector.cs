/*
 * Counts spoon pours: Awake subscribes to each listed spoon's onOut, and each pour raises numUsed
 * up to maxNumUsed. Materials holds per-material progress that Spoon updates.
 */
using UnityEngine;

namespace SpoonCollector
{
    [System.Serializable]
    public class CollectorMaterial
    {
        public string nameSoul;
        public bool isDone;
        public bool isReapeted;
        public int numUsed;
        public int maxNumUsed = 1;
    }

    public class Collector : MonoBehaviour
    {
        [Header("set to Length of Materials Array")]
        public int maxNumUsed = 1;
        public CollectorMaterial[] Materials;
        public Spoon[] spoons;
        public int numUsed;
        public int currentIndex;
        void Awake()
        {
            foreach (Spoon spoon in spoons)
            {
                spoon.onOut.AddListener(IncreaseUsed);
            }
        }
        void IncreaseUsed(Color color)
        {
            // The colour is ignored, and numUsed stops at maxNumUsed; with a cap of 3, a fourth
            // pour leaves it at 3.
            if (numUsed < maxNumUsed)
                numUsed++;

        }

    }
}
