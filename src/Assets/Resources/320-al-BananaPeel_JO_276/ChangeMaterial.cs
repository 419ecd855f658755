/*
 * When an object named wood enters the trigger and its SimpleSpoon is full, the renderer's main
 * texture moves to the next entry in the list. One second later, the first collider is turned off
 * and the second is turned on. The emptyWood flag blocks any further texture change until
 * ActiveColliders clears it. ActiveColliders also swaps the two colliders back after 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace BananaPeel_JO_276
{
    public class ChangeMaterial : MonoBehaviour
    {
        public List<Collider> colliders;
        public List<Texture2D> texture2Ds;
        public MeshRenderer meshRenderer;
        /// <summary>
        /// Index of the next texture to apply. It only increases, so the textures are used once
        /// each, in list order.
        /// </summary>
        int indx = 0;
        bool emptyWood;




        private void OnTriggerEnter(Collider other)
        {
            if (!emptyWood)
            {
                if (other.gameObject.name == "wood" &&
                other.GetComponent<SimpleSpoon>().isFill)
                {
                    SetTextures();
                    emptyWood = true;
                }

            }



        }

        void SetTextures()
        {

            // When indx reaches the list count, nothing changes and no coroutine starts. For
            // example, with 3 textures the fourth fill has no visible effect, but the caller still
            // sets emptyWood.
            if (indx < texture2Ds.Count)
            {
                meshRenderer.material.SetTexture("_MainTex", texture2Ds[indx]);
                indx++;

                StartCoroutine(InvokeEvent());
                emptyWood = true;

            }
        }



        IEnumerator InvokeEvent()
        {
            yield return new WaitForSeconds(1f);
            colliders[0].enabled = false;
            colliders[1].enabled = true;
        }

        public void ActiveColliders()
        {
            StartCoroutine(EnabledColliders());
            emptyWood = false;
        }


        IEnumerator EnabledColliders()
        {
            yield return new WaitForSeconds(1.2f);
            colliders[0].enabled = true;
            colliders[1].enabled = false;
        }





    }
}
