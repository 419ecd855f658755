/*
 * Writes the serialized full fill amount into the sibling FillingSolotion one second after Start,
 * through a string-named Invoke.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class SetFullAmountFill : MonoBehaviour
    {
        [SerializeField]
        private float fullAmountFill;

        private FillingSolotion fillingSolotion;

        private void Start()
        {
            fillingSolotion = GetComponent<FillingSolotion>();
            Invoke("Set", 1);
        }

        private void Set()
        {
            fillingSolotion.fullAmmountFill = fullAmountFill;
        }

    }
}
