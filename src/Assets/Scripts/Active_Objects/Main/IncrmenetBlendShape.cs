/*
 * Animates blend shapes down from 100 toward limit on this mesh, then hands off to the parent
 * Plant. While startIncrmenet is set, value falls by speed per second and is written to every
 * index in blendIndexs. Once it is below limit, the component stops, marks finished and calls
 * Plant.Next, which starts the following stage. With speed 10 and limit 0, a stage lasts about ten
 * seconds.
 */
using UnityEngine;

namespace Competitive
{
    public class IncrmenetBlendShape : MonoBehaviour
    {
        public string gameObjectName;
        public float speed = 10;
        public bool startIncrmenet;
        float value = 100;
        public int[] blendIndexs;
        public float limit;
        public SkinnedMeshRenderer skinnedMesh;
        public bool finished;
        private void Start()
        {
            skinnedMesh = GetComponent<SkinnedMeshRenderer>();

        }
        // Update is called once per frame
        void Update()
        {
            if (startIncrmenet)
            {
                // The check comes before the decrement, so the last weight written is already just
                // under limit.
                if (value < limit)
                {
                    startIncrmenet = false;
                    finished = true;
                    Next();
                    return;
                }
                value -= speed * Time.deltaTime;
                for (int i = 0; i < blendIndexs.Length; i++)
                {
                    skinnedMesh.SetBlendShapeWeight(blendIndexs[i], value);
                }
            }
        }

        private void Next()
        {
            GetComponentInParent<Plant>().Next();
        }
    }
}
