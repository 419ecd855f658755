/*
 * Records, once each, whether a collider named for filling or for emptying has entered the
 * trigger, and offers a method that destroys a given RotateToEmpty component.
 */
using UnityEngine;
using Template;

namespace SingleDisplacementReaction82
{
    public class Cylinder : MonoBehaviour
    {
        [SerializeField] string otherNameForFill;
        [SerializeField] string otherNameForEmpty;
        bool isDoneF;
        bool isDoneS;

        private void OnTriggerEnter(Collider other)
        {

            // The fill name is checked first. If both names are equal, the first entry sets the
            // fill flag and the next entry sets the empty flag.
            if (other.name.Equals(otherNameForFill) && !isDoneF)
            {
                isDoneF = true;
            }
            else if (other.name.Equals(otherNameForEmpty) && !isDoneS)
            {
                isDoneS = true;
            }

        }

        public void DestroyAfter(RotateToEmpty rotateToEmpty)
        {
            Destroy(rotateToEmpty);
        }
    }

}
