/*
 * Per-tube state read and written by Spoon, GraduatedPipe and LighterInteraction; child is shown
 * once metal is dropped in.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class GlassPipe : MonoBehaviour
    {
        public int maxNumberOfDropIn = 1;
        public int currentNumberOfDropIn;
        public bool isFilled;
        public bool didBurn;

        public GameObject child;
    }
}
