/*
 * When the tongs are empty and touch an object with TakbelObject, they take the next transform it
 * offers. They then close by setting blend shape 0 to value, move the transform to the placeholder
 * and re-parent it under the tongs' parent. While haveAnObject is set, further pickups are
 * refused, and this class never clears it.
 */
using Template;
using UnityEngine;
namespace ReactionsOfMetal
{
    public class Tongs : MonoBehaviour
    {
        [SerializeField] private string[] othersName;
        [SerializeField] private Transform placeHolder;
        [SerializeField] private SkinnedMeshRenderer skinnedMesh;
        public Transform currentHoldingObject;
        public float value = 23f;

        public bool haveAnObject;






        private void OnTriggerEnter(Collider other)
        {
            if (haveAnObject)
            {
                return;
            }
            // Tools are re-activated on every touch while the tongs are empty, even when the
            // touched object can't be picked up.
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }
            TakbelObject takbelObject = other.GetComponent<TakbelObject>();
            if (takbelObject == null)
            {
                return;
            }

            currentHoldingObject = takbelObject.getObject();
            // A source that has already given out all its objects returns null, which leaves the
            // tongs open and empty.
            if (currentHoldingObject == null)
                return;
            skinnedMesh.SetBlendShapeWeight(0, value);
            haveAnObject = true;
            currentHoldingObject.transform.position = placeHolder.position;
            // Making the object a child of the tongs' parent makes it follow that parent's
            // transform.
            currentHoldingObject.parent = transform.parent;






        }


        public void SetTakbel()
        {
            if (currentHoldingObject == null)
                return;
            currentHoldingObject.GetComponent<TakbelObject>().takbel = false;

        }

        public void ResetTongs()
        {
            // Always uses a fixed 23, which matches value's default, rather than reading the
            // current value field.
            skinnedMesh.SetBlendShapeWeight(0, 23f);

        }


    }
}
