/*
 * On Awake, stores this manager in its own and the template's static instance.
 */
using Template;

using UnityEngine;

namespace ReversibleReactions {
   public class StepsOrderManager : StepsOrderTemplate {
      public static StepsOrderManager instance;

      private void Awake() {
         instance = this;
         StepsOrderTemplate.instance = this;
      }
   }
}
