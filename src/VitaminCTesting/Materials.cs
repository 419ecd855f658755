/*
 * Exposes a static instance set in Awake and the MaterialType enum, which names six kinds of
 * material.
 */
using UnityEngine;

namespace VitaminCTesting {
   public class Materials : MonoBehaviour {
      public static Materials instance;

      private void Awake() {
         instance = this;
      }

      public enum MaterialType {
         Iodine,
         vitaminC,
         OrangeJuice,
         Pineapple,
         SportDrink,
         NaturalOrangeJuice
      }
   }
}
