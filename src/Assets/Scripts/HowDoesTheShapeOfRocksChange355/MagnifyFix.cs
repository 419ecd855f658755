/*
 * Buttons x1 and x2 clear the isFixed flag of the first and second fix entries on the FixObjectV1
 * of this same object.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace HowDoesTheShapeOfRocksChange355
{
    public class MagnifyFix : MonoBehaviour
    {
        public Button x1;
        public Button x2;

        private FixObjectV1 fixObjectV1;
        void Awake()
        {
            fixObjectV1 = GetComponent<FixObjectV1>();
            x1.onClick.AddListener(() => { fixObjectV1.fixObjectData[0].isFixed = false; });
            x2.onClick.AddListener(() => { fixObjectV1.fixObjectData[1].isFixed = false; });
        }

    }
}
