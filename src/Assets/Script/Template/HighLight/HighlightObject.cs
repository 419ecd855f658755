/*
 * Makes the object flash through an endless coroutine that alternates two states every 0.17
 * seconds. With isActiveOtherObject false, it swaps the renderers between their saved material
 * arrays and arrays filled with the ghost material from Resources. With it true, it instead
 * toggles the renderers' enabled flag, and through activeRules turns helper objects on while the
 * renderers are hidden and off while they show, optionally only at listed instruction steps.
 * DeActive applies the ghost or shown state, and Active the original or hidden one. Start must run
 * first, since it records the original materials and builds the ghost arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Template
{
    #region class 

    /// <summary>
    /// Only entries with isActive true are switched by ActiveOtherObjects; the others are left
    /// alone.
    /// </summary>
    [System.Serializable]
    public class ObjectStatus
    {
        public GameObject obj;
        public bool isActive;


    }


    /// <summary>
    /// With usToAllSteps the entries apply at every step; otherwise they apply only while
    /// ListInstructionsManager's current index equals one of useWithSteps.
    /// </summary>
    [System.Serializable]
    public class ActiveRules
    {
        public ObjectStatus[] objectStatus;
        public bool usToAllSteps;
        public int[] useWithSteps;
    }
    #endregion



    public class HighlightObject : MonoBehaviour
    {
        private List<Renderer> r;
        public Material m;



        private List<Material[]> materials;

        int length;


        /// <summary>
        /// Overwritten by timeFlickerTemp when the coroutine starts, so each state lasts 0.17
        /// seconds and a full flash lasts 0.34.
        /// </summary>
        float timeFlicker = 1;
        float timeFlickerTemp = 0.17f;

        private List<Material[]> listMaterials;
        public bool refreshWhenHighlight;


        public ActiveRules[] activeRules;

        private int indexI;
        private int indexJ;

        /// <summary>
        /// IndexI and IndexJ select the rule and entry that SetObjectActive and SetObjectInActive
        /// change, so set both before calling those methods.
        /// </summary>
        public int IndexI
        {
            get { return indexI; }
            set
            {
                indexI = value;
            }
        }
        public int IndexJ
        {
            get { return indexJ; }
            set
            {
                indexJ = value;
            }
        }

        /// <summary>
        /// Set by the first DeActive after an Active when refreshWhenHighlight is on, so the
        /// originals are re-recorded once per cycle, picking up material changes made in the
        /// meantime.
        /// </summary>
        bool isNewMaterial;
        void Awake()
        {
            r = new List<Renderer>();

            if (GetComponent<MeshRenderer>())
            {
                r.Add(GetComponent<MeshRenderer>());
            }

            // GetComponentsInChildren also returns the object's own renderers, and passing true
            // includes inactive children.
            Renderer[] r1 = GetComponentsInChildren<Renderer>(true);
            r.AddRange(r1);


            m = Resources.Load("Material/Gost", typeof(Material)) as Material;
        }
        void Start()
        {
            length = r.Count;
            FillMaterial();
            InitMaterial();
        }

        private void ResetValues()
        {
            timeFlicker = timeFlickerTemp;
        }


        public void PlayHighlight()
        {
            ActiveHighLight();
        }
        public void PlayHighlight(bool isActiveOtherObject)
        {
            StartCoroutine(ActiveHighLight(isActiveOtherObject));
        }
        /// <summary>
        /// The parameterless forms pass true, so this stop leaves the renderers disabled and the
        /// rule objects switched on.
        /// </summary>
        public void StopHighlight()
        {
            StopAllCoroutines();
            Active();
        }
        public void StopHighlight(bool isActiveOtherObject)
        {
            StopAllCoroutines();
            Active(isActiveOtherObject);
        }
        public void DeActive()
        {

            DeActive(true);
        }
        public void Active()
        {
            Active(true);
        }
        public void Active(bool isActiveOtherObject)
        {



            // Restores the arrays saved by FillMaterial; length was fixed in Start.
            if (!isActiveOtherObject)
            {
                for (int i = 0; i < length; i++)
                {
                    r[i].materials = materials[i];
                }

            }
            else
            {

                for (int i = 0; i < length; i++)
                {
                    r[i].enabled = false;
                }

                ActiveOtherObjects(true);
            }

            isNewMaterial = false;
        }
        public void DeActive(bool isActiveOtherObject)
        {
            if (refreshWhenHighlight)
            {
                if (!isNewMaterial)
                {
                    isNewMaterial = true;
                    FillMaterial();
                }
            }

            if (!isActiveOtherObject)
            {
                for (int i = 0; i < r.Count; i++)
                {
                    r[i].materials = listMaterials[i];
                }


            }
            else
            {
                for (int i = 0; i < r.Count; i++)
                {
                    r[i].enabled = true;
                }

                ActiveOtherObjects(false);
            }



        }

        void ActiveHighLight()
        {
            StartCoroutine(ActiveHighLight(true));
        }
        public IEnumerator ActiveHighLight(bool isActiveOtherObject)
        {
            ResetValues();
            // Loops until StopHighlight stops it or the object is deactivated or destroyed.
            while (true)
            {
                DeActive(isActiveOtherObject);
                yield return new WaitForSeconds(timeFlicker);

                Active(isActiveOtherObject);
                yield return new WaitForSeconds(timeFlicker);
            }
        }


        public void ActiveOtherObjects(bool active)
        {

            for (int i = 0; i < activeRules.Length; i++)
            {

                for (int j = 0; j < activeRules[i].objectStatus.Length; j++)
                {
                    // A repeated step number in useWithSteps just calls SetActive again with the
                    // same value.
                    if (activeRules[i].usToAllSteps)
                    {
                        if (activeRules[i].objectStatus[j].isActive)
                        {
                            activeRules[i].objectStatus[j].obj.SetActive(active);
                        }
                    }
                    else
                    {
                        for (int k = 0; k < activeRules[i].useWithSteps.Length; k++)
                        {
                            if (activeRules[i].useWithSteps[k] == ListInstructionsManager.instance.currentIndex)
                            {
                                if (activeRules[i].objectStatus[j].isActive)
                                {
                                    activeRules[i].objectStatus[j].obj.SetActive(active);
                                }
                            }

                        }
                    }


                }

            }
        }
        public void SetObjectActive()
        {

            activeRules[indexI].objectStatus[indexJ].isActive = true;

        }

        public void SetObjectInActive(int index)
        {
            activeRules[indexI].objectStatus[indexJ].isActive = false;
        }
        public void FillMaterial()
        {

            materials = new List<Material[]>();

            for (int i = 0; i < length; i++)
            {
                materials.Add(r[i].materials);
            }
        }

        /// <summary>
        /// One array per renderer, sized to its material count at that moment, with every slot
        /// holding the ghost material: a renderer with three materials gets three copies.
        /// </summary>
        public void InitMaterial()
        {
            listMaterials = new List<Material[]>();
            foreach (var item in r)
            {
                Material[] m1 = new Material[item.materials.Length];


                for (int i = 0; i < item.materials.Length; i++)
                {
                    m1[i] = m;
                }
                listMaterials.Add(m1);
            }
        }


        [ContextMenu("Test Active ")]
        public void TestActive()
        {
            Active();
        }
        [ContextMenu("Test InAcive")]
        public void TestInActive()
        {
            DeActive();
        }
    }
}
