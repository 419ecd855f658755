/*
 * Holds an integer index for this object, set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MeasureMass {
   public class MassIndex : MonoBehaviour {
      public int massIndex;
   }
}
