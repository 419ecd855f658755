/*
 * Moves obj to the position of pos the first time ButCapOnTable is called. Later calls do nothing,
 * because inPlace stays true.
 */
namespace MovementOfMolecules4
{
    using UnityEngine;

    public class EventForCap : MonoBehaviour
    {
        [SerializeField] private GameObject obj;
        [SerializeField] private Transform pos;
        private bool inPlace;

        public void ButCapOnTable()
        {
            if (!inPlace)
            {
                obj.transform.position = pos.transform.position;
                inPlace = true;
            }
        }
    }
}
