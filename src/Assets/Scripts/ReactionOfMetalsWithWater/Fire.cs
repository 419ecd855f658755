using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Fire : MonoBehaviour
    {
        [SerializeField]
        private GameObject fire;
        [SerializeField]
        private Transform parent;

        private GameObject fire1;

        void Start()
        {
            fire1 = Instantiate(fire, parent);
            fire.transform.localPosition = Vector3.zero;
            fire.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        }


        void Update()
        {
            foreach (Transform item in fire.transform)
            {
                item.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }

        }


    }
}
