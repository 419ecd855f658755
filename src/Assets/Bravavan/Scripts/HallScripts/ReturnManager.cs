/*
 * Resets the lit-circuit setup so it can be tried again. A click on this object during step 6
 * unlocks it for dragging and frees its first fix slot. The click also clears LightManager's
 * counter, check and tested fields and turns off the light and all emission. It re-enables tool
 * colliders and sends the hooks back to their rest rotation, empty and unfixed, with drag blocked.
 * ReturnObject repeats the hook and emission reset without the step check. It leaves LightManager
 * and the light untouched and only re-enables the return of tools.
 */
using Template;
using UnityEngine;
namespace Conductor_and_insulator_materials
{
    public class ReturnManager : MonoBehaviour
    {
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        ObjectHight objectHight;
        FixObjectV1 fixObjectV1;
        BoxCollider boxCollider;

        public GameObject[] hooks;
        public GameObject[] tools;
        public GameObject light;
        /// <summary>
        /// Its public counter, check and tested fields are written directly from here.
        /// </summary>
        public LightManager lightManager;
        public GameObject[] mat;
        private void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            fixObjectV1 = GetComponent<FixObjectV1>();
            boxCollider = GetComponent<BoxCollider>();
        }
        private void OnMouseDown()
        {
            // Clicks at any other step do nothing.
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                dragGameObject.blockDrag = false;
                repostionObject.activeRepostion = true;
                objectHight.enabled = true;
                // Only the first fix slot of this object is released.
                fixObjectV1.fixObjectData[0].isFixed = false;
                lightManager.counter = 0;
                light.SetActive(false);
                lightManager.EmmisionEnd();
                for (int i = 0; i < lightManager.check.Length; i++)
                {
                    lightManager.check[i] = false;
                }
                for (int i = 0; i < mat.Length; i++)
                {
                    mat[i].GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);

                }
                for (int i = 0; i < tools.Length; i++)
                {
                    tools[i].GetComponent<BoxCollider>().enabled = true;
                }

                for (int i = 0; i < lightManager.tested.Length; i++)
                {
                    lightManager.tested[i] = false;
                }
                for (int i = 0; i < hooks.Length; i++)
                {
                    hooks[i].GetComponent<RepostionObject>().activeRepostion = true;
                    // Hooks go back with drag blocked, whereas LightManager.ReturnHooks unblocks
                    // them.
                    hooks[i].GetComponent<DragGameObject>().blockDrag = true;
                    hooks[i].GetComponent<ObjectHight>().enabled = true;
                    hooks[i].GetComponent<SetRotateObject>().SetRotation(3);
                    // Emptying happens only above a fill of 10, which skips hooks that are already
                    // close to empty.
                    if (hooks[i].GetComponent<FillingSolotion>().currentFill > 10)
                    {
                        hooks[i].GetComponent<FillingSolotion>().Decrease(0);
                    }
                    // Clears slots 0 to 5 on hooks[0] and hooks[1] on every pass of the outer
                    // loop. This needs at least two hooks with six slots each.
                    for (int j = 0; j <= 5; j++)
                    {
                        hooks[0].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                        hooks[1].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                    }


                }


            }
        }
        /// <summary>
        /// Can be called at any step, unlike the click handler.
        /// </summary>
        public void ReturnObject()
        {
            for (int i = 0; i < mat.Length; i++)
            {
                mat[i].GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);

            }
            for (int i = 0; i < hooks.Length; i++)
            {
                hooks[i].GetComponent<RepostionObject>().activeRepostion = true;
                hooks[i].GetComponent<DragGameObject>().blockDrag = true;
                hooks[i].GetComponent<ObjectHight>().enabled = true;
                hooks[i].GetComponent<SetRotateObject>().SetRotation(3);
                if (hooks[i].GetComponent<FillingSolotion>().currentFill > 10)
                {
                    hooks[i].GetComponent<FillingSolotion>().Decrease(0);
                }
                for (int j = 0; j <= 5; j++)
                {
                    hooks[0].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                    hooks[1].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                }
                // Nested inside the hook loop, so the tools are processed once per hook.
                for (int j = 0; j < tools.Length; j++)
                {
                    tools[j].GetComponent<RepostionObject>().activeRepostion = true;

                }

            }
        }
    }
}
