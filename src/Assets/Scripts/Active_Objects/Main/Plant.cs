/*
 * Grows a plant stage by stage from its children. Awake collects the first arrayLength2 children.
 * Start maps them into an array of IncrmenetBlendShape components and an array of GameObjects.
 * Each Next call moves childIndex on by one, activates that child and starts its blend-shape
 * animation. Next is called by PlanetEffect and by each IncrmenetBlendShape when it finishes.
 */
using UnityEngine;

namespace Competitive
{
    public class Plant : MonoBehaviour
    {
        [SerializeField]
        private int arrayLength1 = 4;
        [SerializeField]
        private int arrayLength2 = 4;


        [SerializeField]
        private IncrmenetBlendShape[] incrmenetBlendShape;

        [SerializeField]
        private GameObject[] objects;

        [SerializeField]
        private Transform[] childs;

        /// <summary>
        /// Starts at -1 so the first Next targets child 0.
        /// </summary>
        int childIndex = -1;
        private void Awake()
        {
            // Needs at least arrayLength2 children, since GetChild throws for an index that does
            // not exist.
            childs = new Transform[arrayLength2];
            for (int i = 0; i < arrayLength2; i++)
            {
                childs[i] = transform.GetChild(i);
            }
        }
        private void Start()
        {
            incrmenetBlendShape = new IncrmenetBlendShape[arrayLength1];
            objects = new GameObject[arrayLength2];
            for (int i = 0; i < childs.Length; i++)
            {
                IncrmenetBlendShape incrmenetBlend = childs[i].GetComponent<IncrmenetBlendShape>();
                GameObject templateObj = childs[i].gameObject;
                if (incrmenetBlend != null)
                {
                    incrmenetBlendShape[i] = incrmenetBlend;
                }
                if (templateObj != null)
                {
                    objects[i] = templateObj;
                }
            }
        }
        public void Next()
        {
            childIndex++;
            // The first call sets childIndex to 0, starting blend 0 and showing child 0; calls
            // past the array lengths change nothing.
            if (arrayLength1 > childIndex)
            {
                incrmenetBlendShape[childIndex].startIncrmenet = true;
            }
            if (arrayLength2 > childIndex)
            {
                objects[childIndex].SetActive(true);
            }
        }
    }
}
