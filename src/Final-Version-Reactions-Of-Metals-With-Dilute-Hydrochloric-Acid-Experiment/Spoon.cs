/*
 * Moves metal from plates to glass pipes. Touching a listed plate while empty picks up a piece:
 * the spoon shows a copy of the plate prefab's mesh and material and takes the plate's metal type.
 * Touching a listed pipe while carrying drops the piece in only if the pipe's type matches and the
 * pipe has room. Every pickup and every drop is counted, and the step completes once the count
 * reaches the number of plates plus glass pipes found on enable.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class Spoon : MonoBehaviour
    {
        [SerializeField]
        private string[] carryFromNames;

        [SerializeField]
        private string[] emptyInNames;

        [SerializeField]
        private GameObject materialObject;

        [SerializeField]
        private HighlightObject mainObject;

        public UnityEvent OnCarry;
        public UnityEvent OnEmpty;

        public int index;

        public bool isSpoonCarrying;

        private ObjectType objectType;

        private int totalNumberOfCarriesAndDrops = 0;

        private int currentNumberOfCarriesAndDrops = 0;

        private RotateToEmpty rotateToEmpty;

        private void OnEnable()
        {
            objectType = gameObject.GetComponent<ObjectType>();

            Plate[] plates = FindObjectsOfType<Plate>();
            GlassPipe[] glassPipes = FindObjectsOfType<GlassPipe>();

            // Example: 4 plates and 4 glass pipes give a total of 8, one pickup and one drop for
            // each pair. FindObjectsOfType finds only active objects.
            totalNumberOfCarriesAndDrops = plates.Length + glassPipes.Length;

            rotateToEmpty = GetComponent<RotateToEmpty>();
        }

        private void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < carryFromNames.Length; i++)
            {
                if (other.gameObject.name == carryFromNames[i] && isSpoonCarrying == false)
                {
                    // index is set on any name match, even if the plate then refuses the pickup.
                    // It selects the RotateToEmpty entry, so carryFromNames must follow the order
                    // of otherObjects.
                    index = i;
                    HandleCarry(other);
                }
            }

            for (int i = 0; i < emptyInNames.Length; i++)
            {
                if (other.gameObject.name == emptyInNames[i] && isSpoonCarrying == true)
                {
                    HandleEmpty(other);
                }
            }
        }

        private void HandleCarry(Collider other)
        {
            Plate plate = other.GetComponent<Plate>();

            if (plate && plate.currentNumberOfPickUps < plate.maxNumberOfPickUps)
            {
                rotateToEmpty.otherObjects[index].isFill = true;
                materialObject.SetActive(true);
                isSpoonCarrying = true;

                // A fresh instance of the plate prefab supplies the mesh and material on each
                // pickup.
                GameObject newGameObject = Instantiate(plate.prefab);

                materialObject.GetComponent<MeshFilter>().mesh = newGameObject.GetComponent<MeshFilter>().mesh;
                materialObject.GetComponent<MeshRenderer>().sharedMaterial = newGameObject.GetComponent<MeshRenderer>().material;

                materialObject.transform.localScale = new Vector3(plate.prefabScale, plate.prefabScale, plate.prefabScale);
                materialObject.transform.localPosition = plate.position;

                mainObject.FillMaterial();

                // HandleEmpty compares this carried type with the pipe's ObjectType.
                objectType.type = other.GetComponent<ObjectType>().type;

                plate.currentNumberOfPickUps++;

                currentNumberOfCarriesAndDrops++;

                OnCarry?.Invoke();
            }
        }

        private void HandleEmpty(Collider other)
        {
            GlassPipe glassPipe = other.GetComponent<GlassPipe>();
            ObjectType objectType = other.GetComponent<ObjectType>();

            if (glassPipe && glassPipe.currentNumberOfDropIn < glassPipe.maxNumberOfDropIn && this.objectType.type == objectType.type)
            {
                materialObject.SetActive(false);
                isSpoonCarrying = false;

                glassPipe.child.SetActive(true);

                glassPipe.currentNumberOfDropIn++;

                currentNumberOfCarriesAndDrops++;

                OnEmpty?.Invoke();

                CheckIfShouldMoveToNextStep();
            }

        }

        private void CheckIfShouldMoveToNextStep()
        {
           // Only a drop checks the total, so a pickup never completes the step.
           if(currentNumberOfCarriesAndDrops >= totalNumberOfCarriesAndDrops)
            {
                StepOrderManager.instance.SetStepCompleted();
            }
        }
        public void EndRotateToEmpty(int index)
        {
            rotateToEmpty.otherObjects[index].isFill = false;
        }

    }
}
