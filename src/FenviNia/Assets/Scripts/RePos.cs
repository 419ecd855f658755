/*
 * Pulls the object back toward its starting world position whenever its Drag component is not
 * dragging.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class RePos : MonoBehaviour
    {
        private Drag dragGameObject;
        private Vector3 initPostion;
        private void Awake()
        {
            initPostion = transform.position;
            dragGameObject = GetComponent<Drag>();
        }

        private void Update()
        {
            if (dragGameObject.isDraging == false)
                transform.position = Vector3.Lerp(transform.position, initPostion, 0.1f);

        }
    }
}
