/*
 * Tags an object with a metal kind, which Spoon matches between a plate and a glass pipe.
 */
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class ObjectType : MonoBehaviour
    {
        public Type type;

        public enum Type
        {
            Copper, Aluminum,Zinc,Iron
        }
    }
}
