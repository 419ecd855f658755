/*
 * Wraps the rigidbody of one pre-placed drop that BurretKey releases.
 */
using UnityEngine;

namespace ObservingLimiting
{
    [System.Serializable]
    public class Drop
    {
        public Rigidbody matDrops;
    }
}
