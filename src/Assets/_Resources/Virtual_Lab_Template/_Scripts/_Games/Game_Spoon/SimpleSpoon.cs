/*
 * Models a spoon that, while held, fills from a named source object it touches and empties into a
 * named target object. Awake copies the source names from otherFillValues into itemsStr.
 * OnTriggerEnter matches collider names against that list to pick indexItem. FillSpoon and Empty
 * show or hide that entry's spoon items and fire both the shared and the per-entry events. Mouse
 * down and up set isPicked, which gates the trigger-driven fill and empty.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class SimpleSpoon : MonoBehaviour
    {
        [Header("InpectorValues")]
        public OtherFillValues[] otherFillValues;
        public string[] otherEmptyName;
        public UnityEvent onFill;
        public UnityEvent onEmpty;
        public UnityEvent onPickUP;
        public UnityEvent onDrop;
        public UnityEvent onTriggerEnter;
        public bool fillWhenPickUp;
        public string materialFillWhenPickUP;
        public bool stayFillWhenDrop;
        [Header("OnGamPlayValues")]
        public string currenMaterialtName;
        public bool isFill;
        public bool isPicked;

        public string[] itemsStr;
        public int indexItem;

        private void Awake()
        {
            // Parallel to otherFillValues, so an index found in itemsStr also selects the matching
            // entry there.
            itemsStr = new string[otherFillValues.Length];
            for (int i = 0; i < otherFillValues.Length; i++)
            {
                itemsStr[i] = otherFillValues[i].otherFillName;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            onTriggerEnter.Invoke();

            if (isFill && isPicked)
            {
                // Filled and held: the spoon empties only into an object whose name is listed in
                // otherEmptyName.
                if (other.name.InArray(otherEmptyName) && isFill)
                {
                    Empty(other);
                }
            }
            else if (!isFill && isPicked)
            {
                if (other.name.InArray(itemsStr))
                {
                    int index = other.name.IndexInArray(itemsStr);
                    indexItem = index;
                    var mate = other.GetComponent<MaterialSpoonName>();
                    // A matching source without MaterialSpoonName still updates indexItem but does
                    // not fill the spoon.
                    if (mate)
                    {
                        currenMaterialtName = mate.materialName;
                        FillSpoon();
                    }
                }
            }
        }

        public void FillSpoon()
        {
            // All entries are hidden first so that only the chosen entry's items remain visible.
            ActiveItemsInSpoon(false);
            ActiveItemsInSpoon(true, indexItem);
            isFill = true;
            onFill.Invoke();
            otherFillValues[indexItem].onFill.Invoke();
        }

        public void Empty(Collider other)
        {

            var item = other.GetComponent<SimpleEmptySpoonItem>();
            // Nothing changes unless the target has SimpleEmptySpoonItem and its ApplyEmpty
            // accepts the current material name.
            if (item && item.ApplyEmpty(currenMaterialtName))
            {
                item.FixObjectSpoon(transform);
                ActiveItemsInSpoon(false);
                isFill = false;
                onEmpty.Invoke();
                otherFillValues[indexItem].onEmpty.Invoke();
            }
        }

        public void EmptyMaterialSpoon()
        {
            ActiveItemsInSpoon(false);
        }

        public void ActiveItemsInSpoon(bool active)
        {
            foreach (var item in otherFillValues)
            {
                foreach (var spoon in item.spoonItem)
                {
                    spoon.SetActive(active);
                }
            }
        }

        public void ActiveItemsInSpoon(bool active, int index)
        {
            foreach (var spoon in otherFillValues[index].spoonItem)
            {
                spoon.SetActive(active);
            }
        }

        private void OnMouseDown()
        {
            onPickUP.Invoke();
            // indexItem still holds the last filled entry, or 0 before any fill, so that entry's
            // pick-up event fires.
            otherFillValues[indexItem].onPickUP.Invoke();
            isPicked = true;
            if (fillWhenPickUp)
            {
                currenMaterialtName = materialFillWhenPickUP;
                FillSpoon();
            }
        }
        public void OnMouseUp()
        {
            isPicked = false;
            onDrop.Invoke();
            otherFillValues[indexItem].onDrop.Invoke();
            // Unless stayFillWhenDrop is set, dropping hides the contents and clears isFill;
            // indexItem is kept.
            if (!stayFillWhenDrop)
            {
                EmptyMaterialSpoon();
                isFill = false;
            }
        }

    }
}
