using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using Template;
using TMPro;

namespace CalculateWeight
{
    /// <summary>
    /// Snaps weighted objects onto place holders and adds up their weight. It ramps the shown value
    /// toward the total, then releases the objects after two timed pauses.
    /// </summary>
    public class ObjectsWeight : MonoBehaviour
    {
        #region public variables   
        /// <summary>   
        /// This Variable represents an Events 
        /// ويمثل الأحداث
        ///?تُستخدم للتحكم في العروض والأنشطة المختلفة
        /// </summary>   
        public UnityEvent startWeightEvent;
        public UnityEvent weightEvent;
        public UnityEvent weightAllEvent;
        /// <summary>   
        /// This Variable represents a change value of scale weight
        /// ويمثل القيمة المتغيرة لميزان الوزن  
        ///? تُستخدم للتحكم في قيمة التغيير في ميزان الوزن
        /// </summary>
        public int numberOfDigits = 3;
        public bool canWeight;
        public bool isQuickShow = true;
        public float increaseValue;
        public string digitsFormat = "";

        /// <summary>   
        /// This Variable represents a weight item   
        /// ويمثل الوزن الكلي   
        ///? تُستخدم لحساب الوزن الكلي للعناصر
        /// </summary>
        [HideInInspector] public float itemWeight;
        /// <summary>   
        /// This Variable represents the current weight   
        /// ويمثل الوزن الحالي
        ///? تُستخدم لحساب الوزن الحالي للعناصر
        /// </summary>
        /// 
        [HideInInspector] public float currentWeight;
        #endregion

        #region private serialized variables   

        /// <summary>   
        /// This Variable represents a weight Types List  
        /// ويمثل أنواع الوزن  
        ///? تُستخدم لتحديد نوع الوزن المستخدم في الاحساب
        /// </summary>
        [SerializeField] private WeightTypes weightType;
        /// <summary>  
        /// This Variable will show the weight in the world Text  
        /// ويستخدم لاظهار الوزن في النص في مساحة العمل  
        ///? تُستخدم لإظهار الوزن في النص في مساحة العمل 
        /// </summary>
        [SerializeField] private TextMeshPro weightText;
        /// <summary>   
        /// This Variable will show the weight in the GUI   
        /// ويستخدم لاظهار الوزن في التمبلت   
        ///? تُستخدم لإظهار الوزن في التمبلت
        /// </summary>
        [SerializeField] private TextMeshProUGUI weightTextGUI;
        /// <summary>  
        /// This Variable will uses a time to wait for rpostion and unblock objects
        /// ويستخدم لإعطاء وقت من اجل اعادة ترتيب و تقليل حجب الاشياء
        ///? تُستخدم لإعطاء وقت يتوجب عليه ترتيب وتقليل حجب الاشياء
        /// </summary>
        [SerializeField] private float timeToWait;
        /// <summary>  
        /// This Variable will an array of place holders
        /// ويستخدم لمجموعة المحلات في الميزان 
        ///? تُستخدم لتخزين مجموعة من الأماكن المتاحة في الميزان
        /// </summary>
        [SerializeField] private Transform[] placeHolder;

        /// <summary>  
        /// Whether to unblock the objects or not  
        /// إستخدام إذا كانت ستعاد الأشياء أم لا  
        ///? يُستخدم لتحديد ما إذا كان يجب إعادة الأشياء أم لا
        /// </summary>
        [SerializeField] private bool unBlockObjects = true;
        /// <summary>   
        /// re posotion next objects on the scal   
        /// يعاد ترتيب الأشياء المؤهلة للترتيب  
        ///? يُستخدم لإعادة ترتيب الأشياء المؤهلة على الميزان
        /// </summary>   
        [SerializeField] private bool reBackObjectsAlone;
        #endregion

        /// <summary>
        /// Number of place holders filled. It is the index of the next free slot, so it must stay
        /// within 0..placeHolder.Length.
        /// </summary>
        private int count;
        /// <summary>
        /// Set by RepostionAlone once the objects are released. While it is true, objects leaving
        /// the trigger subtract their weight.
        /// </summary>
        private bool resetWeight;

        /// <summary>
        /// represent a list of current objects on the obejects weight
        /// ويمثل قائمة بالأشياء الحالية على الميزان
        ///? يُستخدم لتتبع الأشياء الحالية على الميزان
        /// </summary>
        private List<GameObject> list = new List<GameObject>();

        public int Count { get => count; set => count = value; }
        /// <summary>
        ///thi property represent a value to set whether to rePostion the weighted objects
        ///ويمثل هذا الخاصية قيمة لتحديد ما إذا كان سيتم إعادة ترتيب الأشياء الموزونة
        ///? يُستخدم لتحديد ما إذا كان يجب إعادة ترتيب الأشياء الموزونة
        /// </summary>
        public bool ReBackObjectsAlone { get => reBackObjectsAlone; set => reBackObjectsAlone = value; }
        /// <summary>
        ///this property represent a value to set whether to unblock the objects
        ///ويمثل الخاصية قيمة لتحديد ما إذا كان سيتم تقليل حظر الأشياء
        ///? تُستخدم للتحكم في قلة حظر الأشياء
        /// </summary>
        public bool UnBlockObject { get => unBlockObjects; set => unBlockObjects = value; }

        private CorotinePause corotinePause;
        private CorotinePause corotinePause1;

        private void Start()
        {
            // Both pauses use the same timeToWait. UnBlockObjects starts the second pause, so
            // RepostionAlone only runs when it is triggered from UnBlockObjects.
            corotinePause = new CorotinePause(timeToWait, UnBlockObjects);
            corotinePause1 = new CorotinePause(timeToWait, RepostionAlone);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            DigitsFormat(numberOfDigits);
        }
        private void OnDestroy()
        {
            // Pairs with StartEvents in Start for both pauses.
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }
        private void Update()
        {
            // While paused the display stays frozen, and any pending reset waits until play
            // resumes.
            if (PauseManager.instance.isPaused)
                return;

            // Only clears here when objects are sent back on their own. Otherwise the weight is
            // removed object by object in OnTriggerExit.
            if (resetWeight && reBackObjectsAlone)
            {
                itemWeight = 0;
                currentWeight = 0f;
                weightText.text = currentWeight.ToString(digitsFormat);
                if (weightTextGUI)
                    weightTextGUI.text = currentWeight.ToString(digitsFormat);
                list.Clear();
                resetWeight = false;
            }

            // currentWeight ramps toward itemWeight at increaseValue per second. For example, 1000
            // g at 500 per second takes 2 s. A drop is never ramped: the else branch shows
            // itemWeight at once.
            if (currentWeight < itemWeight)
            {
                currentWeight += Time.deltaTime * increaseValue;

                //used to increase the weight without delct 
                if (isQuickShow)
                {
                    // A clamp with equal bounds sets currentWeight to itemWeight, so the full
                    // value shows on the first frame.
                    currentWeight = Mathf.Clamp(currentWeight, itemWeight, itemWeight);
                }
                switch (weightType)
                {
                    case WeightTypes.Kg:
                        {
                            // Weights are kept in grams, so the Kg display divides by 1000. A step
                            // can pass itemWeight by up to one frame's increase; the next frame
                            // shows itemWeight itself.
                            weightText.text = (currentWeight / 1000).ToString(digitsFormat);
                            if (weightTextGUI)
                                weightTextGUI.text = (currentWeight / 1000).ToString(digitsFormat);
                            break;
                        }
                    case WeightTypes.g:
                        {
                            weightText.text = (currentWeight).ToString(digitsFormat);
                            if (weightTextGUI)
                                weightTextGUI.text = (currentWeight).ToString(digitsFormat);
                            break;
                        }
                    default: break;
                }
            }
            else
            {
                switch (weightType)
                {
                    case WeightTypes.Kg:
                        {
                            weightText.text = (itemWeight / 1000).ToString(digitsFormat);
                            if (weightTextGUI)
                                weightTextGUI.text = (itemWeight / 1000).ToString(digitsFormat);
                            break;
                        }
                    case WeightTypes.g:
                        {
                            weightText.text = itemWeight.ToString(digitsFormat);
                            if (weightTextGUI)
                                weightTextGUI.text = itemWeight.ToString(digitsFormat);
                            break;
                        }
                    default: break;
                }


            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // The Count guard keeps placeHolder[Count] in range. Extra objects are ignored once
            // every slot is full.
            if (other.GetComponent<Weight>() && Count < placeHolder.Length)
            {
                // Checked before Count++, so this fires for the object that fills the last slot.
                // With 3 slots it fires on the third object.
                if (Count == placeHolder.Length - 1)
                    weightAllEvent.Invoke();
                if (other.GetComponent<DragGameObject>())
                {
                    other.GetComponent<DragGameObject>().blockDrag = true;

                }
                if (other.GetComponent<RepostionObject>())
                {

                    other.GetComponent<RepostionObject>().enabled = false;
                }
                other.transform.position = placeHolder[Count].transform.position;
                itemWeight += other.GetComponent<Weight>().GetWeight();
                list.Add(other.gameObject);
                Count++;
                startWeightEvent.Invoke();
                // Each entry restarts the pause chain that unblocks and then releases the objects.
                corotinePause.StartCorotinePause();
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.GetComponent<Weight>())
            {
                if (other.GetComponent<DragGameObject>())
                {
                    // With a DragGameObject, weight is only removed when the player is dragging it
                    // off. An object that only gets pushed out keeps counting.
                    if (resetWeight && other.GetComponent<DragGameObject>().isDraging)
                    {
                        itemWeight -= other.GetComponent<Weight>().GetWeight();
                        weightText.text = itemWeight.ToString(digitsFormat);
                        if (weightTextGUI)
                            weightTextGUI.text = itemWeight.ToString(digitsFormat);
                        list.Remove(other.gameObject);
                        // The scale is cleared only when the last tracked object leaves. Count
                        // goes back to 0 only here.
                        if (list.Count == 0)
                        {
                            currentWeight = 0f;
                            itemWeight = 0;
                            resetWeight = false;
                            Count = 0;
                        }
                    }
                }
                else
                {
                    if (resetWeight)
                    {
                        itemWeight -= other.GetComponent<Weight>().GetWeight();
                        weightText.text = itemWeight.ToString(digitsFormat);
                        if (weightTextGUI)
                            weightTextGUI.text = itemWeight.ToString(digitsFormat);
                        list.Remove(other.gameObject);
                        if (list.Count == 0)
                        {
                            currentWeight = 0f;
                            itemWeight = 0;
                            resetWeight = false;
                            Count = 0;
                        }
                    }
                }
            }
        }


        #region void for corroutine 
        /// <summary>
        /// First pause callback. It lets objects be dragged again, then starts the second pause.
        /// </summary>
        private void UnBlockObjects()
        {
            if (UnBlockObject)
            {
                foreach (var item in list)
                {
                    if (item.GetComponent<DragGameObject>())
                    {
                        item.GetComponent<DragGameObject>().blockDrag = false;
                    }
                }
            }

            corotinePause1.StartCorotinePause();
        }
        /// <summary>
        /// Second pause callback. It returns drag and RepostionObject control to every tracked
        /// object and frees all slots. resetWeight is set even when ReBackObjectsAlone is false, so
        /// later exits can subtract weight.
        /// </summary>
        private void RepostionAlone()
        {
            if (ReBackObjectsAlone)
            {
                foreach (var item in list)
                {
                    if (item.GetComponent<DragGameObject>())
                    {

                        item.GetComponent<DragGameObject>().blockDrag = false;
                    }
                }
                foreach (var item in list)
                {
                    if (item.GetComponent<RepostionObject>())
                    {

                        item.GetComponent<RepostionObject>().enabled = true;
                    }
                }
                Count = 0;
                weightEvent.Invoke();
            }
            resetWeight = true;
        }
        #endregion
        /// <summary>
        /// Leaves list and Count as they are. FullResetScale runs RepostionAlone first to free the
        /// slots.
        /// </summary>
        public void ResetScale()
        {
            itemWeight = 0f;
            currentWeight = 0f;
            resetWeight = false;
            weightText.text = 0.ToString(digitsFormat);
            if (weightTextGUI)
                weightTextGUI.text = 0.ToString(digitsFormat);
        }
        public void FullResetScale()
        {
            // Forces the release to run whatever the inspector says, then restores the setting.
            var referenceBool = ReBackObjectsAlone;
            ReBackObjectsAlone = true;
            RepostionAlone();
            ReBackObjectsAlone = referenceBool;
            // Must come after RepostionAlone, which sets resetWeight to true. This call clears it
            // again.
            ResetScale();
        }
        /// <summary>
        /// Builds a custom numeric format. With 3 digits, Kg gives "000.000", so 1.5 shows as
        /// "001.500", and g gives "0.000", so 250 shows as "250.000". Any other type gets only the
        /// zeros.
        /// </summary>
        public void DigitsFormat(int numberOfDigits)
        {
            digitsFormat = "";
            switch (weightType)
            {
                case WeightTypes.Kg:
                    {
                        digitsFormat = "000.";
                        break;
                    }
                case WeightTypes.g:
                    {
                        digitsFormat = "0.";
                        break;
                    }
                default: break;
            }
            for (int i = 0; i < numberOfDigits; i++)
            {
                digitsFormat += "0";
            }
        }
    }
}
