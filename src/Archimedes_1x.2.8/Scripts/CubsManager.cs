/*
 * Acts as the trigger zone where a cube is hung on the balance. On entry it calls the cube's
 * AnimationWoodCube, disables the other cube's collider and sets isCubeAdded, which BalanceKey
 * requires before responding to clicks. On exit it resets the fill blends and graduated-cylinder
 * objects and disables the leaving collider. Every cube collider is re-enabled 0.7 seconds later.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace ArchimedesPrinciple
{
    public class CubsManager : MonoBehaviour
    {
        public static CubsManager instance;
        /// <summary>
        /// Read by both trigger handlers; while it is AllCubes neither case runs, so entry sets
        /// nothing and exit only resets the tools.
        /// </summary>
        public CubeMatieral type = CubeMatieral.AllCubes;
        public GameObject woodRow;
        public GameObject metalRow;
        public bool isCubeAdded;
        [SerializeField]
        private GameObject balanceKey;

        [SerializeField]
        private FillingSolotion[] blend;

        /// <summary>
        /// Wood mode disables cubes[1] and metal mode disables cubes[0], so the array needs at
        /// least two entries in that order.
        /// </summary>
        [SerializeField]
        private Collider[] cubes;
        [SerializeField]
        private GameObject[] graduateActiveBlend;

        private void Awake()
        {
            instance = this;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }


            // other must carry a Cube component; otherwise GetComponent returns null and the call
            // throws.
            switch (type)
            {
                case CubeMatieral.wood:
                    other.GetComponent<Cube>().AnimationWoodCube();
                    cubes[1].enabled = false;
                    isCubeAdded = true;
                    break;
                case CubeMatieral.metal:
                    other.GetComponent<Cube>().AnimationWoodCube();
                    cubes[0].enabled = false;
                    isCubeAdded = true;
                    break;
            }
        }


        private void OnTriggerExit(Collider other)
        {
            ResetToolsValues();

            switch (type)
            {
                case CubeMatieral.wood:
                    // The leaving collider is switched off at once and only comes back when
                    // ReActiveNow turns every collider on 0.7 seconds later.
                    other.GetComponent<Collider>().enabled = false;
                    StartCoroutine(ReActiveNow());

                    break;
                case CubeMatieral.metal:
                    other.GetComponent<Collider>().enabled = false;
                    StartCoroutine(ReActiveNow());
                    break;
            }
        }

        public void ResetToolsValues()
        {
            balanceKey.transform.Rotate(0, 0, 0);
            foreach (FillingSolotion blends in blend)
            {
                // Each fill blend is decreased to 0 and its target amount cleared, so a later
                // BalanceKey.ChangesBlend sample reads 0 and skips the beaker update.
                blends.Decrease(0);
                blends.fullAmmountFill = 0;
            }

            foreach (GameObject active in graduateActiveBlend)
            {
                active.SetActive(false);
            }

        }
        public IEnumerator ReActiveNow()
        {
            yield return new WaitForSeconds(.7f);
            foreach (Collider go in cubes)
            {
                go.enabled = true;
            }
        }
    }

}
