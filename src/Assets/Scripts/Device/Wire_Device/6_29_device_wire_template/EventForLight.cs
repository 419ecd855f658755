using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace WireTemplate
{
    /// <summary>
    /// This Class uses for enable or disable the light when right pattren and beleve
    /// its shapes consist of binding Shapes and light shape
    /// ?يستخدم هذا الكلاس لاظهار وعرض الاضاءة في حال توصيل دوائر كهربية
    /// </summary>
    [System.Serializable]
    public class MaterialReset
    {
        /// <summary>
        /// This list represents a list of objects that will be enable and disable 
        /// وتمثل الاضاءة 
        /// </summary>
        public MeshRenderer[] lightMatiral;
        /// <summary>
        /// This represents a newly Material 
        /// ويمثل الملمس للاضاءة
        /// </summary>
        public Material Material;

        /// <summary>
        /// This represents a newly Light 
        /// ويمثل الاضاءة ذاتها
        /// </summary>
        public GameObject light;
    }
    /// <summary>
    /// ?This Class contains the array of material arrays that will light up with value of a spesific index
    /// ويمثل هذا الكلاس - مصفوفة المصفوفات - بإعتباري مجموعة ملامس تضئ عند قيمة معينة للمصفوفة الاساسية  
    /// </summary>
    [System.Serializable]
    public class MaterialResetArray
    {
        public MaterialReset[] materialResetsArray;
        /// <summary>
        /// Set by EnableLight and EnableLightOnce. Nothing in this class clears it, so
        /// EnableLightOnce lights an index at most once.
        /// </summary>
        public bool isDone;
        public bool isDisableAutomatic;
    }
    public class EventForLight : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. With several instances, the last one to wake wins.
        /// </summary>
        public static EventForLight instance;
        [Header("optional")]
        public Button3DV1 button3DV1;
        /// <summary>
        /// Required. Every reset path calls ResetValues on it without a null check.
        /// </summary>
        public ElectricWire electricWire;
        /// <summary>
        /// This Variable represents the original material 
        /// ويمثل الخامة الأصلية 
        /// </summary>
        public Material oldMaterial;
        /// <summary>
        /// This Variable represents a delay time for reseting one of the lights 
        /// ويمثل زمن التأخير الخاص لإعادة احد اضاءات التيار الكهربي
        /// </summary>
        public float waitTime;

        /// <summary>
        /// This Array represents a list of Materials arrsy    
        /// ويمثل مصفوفة الملامس
        /// </summary>
        public MaterialResetArray[] materialResetsArray;

        private void Awake()
        {
            instance = this;
        }
        /// <summary>
        ///This Function uses to show the light with the enterd index and reset it automatic     
        ///? يستخدم هذا الفنكشن في عرض الاضواء بناء على قيمة معينة، ويست الانارة الكهريية في حال كانت الخاصية التلقائية مفعلة
        /// </summary>
        public void EnableLight(int index)
        {
            if (!isInIndex(index))
                return;
            ActiveLight(index);
            if (materialResetsArray[index].isDisableAutomatic)
                StartCoroutine(ResetLights(index));
            materialResetsArray[index].isDone = true;
        }
        /// <summary>
        /// This Function uses to show the light with an enterd index
        ///? يستخدم هذا الفنكشن في عرض الاضواء بناء على قيمة معينة
        /// </summary>
        public void EnableLightOnce(int index)
        {
            if (!isInIndex(index))
                return;
            if (!materialResetsArray[index].isDone)
            {
                // Returns an optional button that is off before lighting, so the button state
                // matches the lights.
                if (button3DV1 && !button3DV1.isOn)
                    button3DV1.ReturnButton();
                ActiveLight(index);
                if (materialResetsArray[index].isDisableAutomatic)
                    StartCoroutine(ResetLights(index));
                materialResetsArray[index].isDone = true;
            }
        }

        /// <summary>
        ///This Function uses to reset the light with the enterd index  
        ///? يستخدم هذا الفنكشن في الغاء عرض الاضواء بناء على قيمة معينة
        /// </summary>
        public IEnumerator ResetLights(int index)
        {
            if (!isInIndex(index))
                yield break;
            yield return new WaitForSeconds(waitTime);
            electricWire.ResetValues();
            InActiveLight(index);
            if (button3DV1)
                button3DV1.ReturnButton();
        }
        /// <summary>
        ///This Function uses to reset the light with the enterd index only  
        ///? يستخدم هذا الفنكشن في الغاء عرض الاضواء بناء على قيمة معينة فقط
        /// </summary>
        public void ResetLightsOnly(int index)
        {
            if (!isInIndex(index))
                return;
            electricWire.ResetValues();
            InActiveLight(index);
            if (button3DV1)
                button3DV1.ReturnButton();
        }
        /// <summary>
        ///This Function uses to show the lights only with the enterd index  
        ///? يستخدم هذا الفنكشن في عرض الاضواء بناء على قيمة معينة فقط
        /// </summary>
        public void ActiveLight(int index)
        {
            if (!isInIndex(index))
                return;
            foreach (var matResetsArray in materialResetsArray[index].materialResetsArray)
            {
                foreach (var item in matResetsArray.lightMatiral)
                {
                    // Every renderer in a group gets the same Material.
                    item.material = matResetsArray.Material;
                }
                matResetsArray.light.SetActive(true);
            }
        }
        /// <summary>
        ///This Function uses to reset the lights only with the enterd index  
        ///? يستخدم هذا الفنكشن في الغاء عرض الاضواء بناء على قيمة معينة فقط
        /// </summary>
        public void InActiveLight(int index)
        {
            if (!isInIndex(index))
                return;
            foreach (var matResetsArray in materialResetsArray[index].materialResetsArray)
            {
                foreach (var item in matResetsArray.lightMatiral)
                {
                    // All renderers get the single oldMaterial, whatever each one had before
                    // ActiveLight.
                    item.material = oldMaterial;
                }

                matResetsArray.light.SetActive(false);
            }
        }

        /// <summary>
        ///This Function uses to reset the light without light only   
        ///? يستخدم هذا الفنكشن في الغاء عرض الاضاءات فقط
        /// </summary>
        public void ResetWithoutLights(float time)
        {
            // Resets the wire and button after the delay and leaves the lights as they are.
            StartCoroutine(GoResetWithoutLights(time));
        }
        public IEnumerator GoResetWithoutLights(float time)
        {
            yield return new WaitForSeconds(time);
            electricWire.ResetValues();
            if (button3DV1)
                button3DV1.ReturnButton();
        }
        #region Coroutine to set Disable and active lights one after another 
        /// <summary>
        ///This Function uses to active and disable lights one after another  
        ///? يستخدم هذا الفنكشن في اظهار الاضاءات واحدة تلو الاخرى
        /// </summary>
        public IEnumerator ActiveAndInActive(int index)
        {
            if (!isInIndex(index))
                yield break;
            // For index 0 this is -1, which fails the range check, so only the enable runs. The
            // 0.01 s wait separates turning off from turning on.
            InActiveLight(index - 1);
            yield return new WaitForSeconds(0.01f);
            EnableLightOnce(index);
        }
        private bool isInIndex(int index)
        {
            if (index >= 0 && index < materialResetsArray.Length)
                return true;
            else
                return false;
        }
        #endregion
    }
}
