/*
 * Handles a filter paper that is pinned onto the scale and later emptied into a named collector.
 * When FixObject reports it fixed, PinFilterPaper locks dragging, opens the spoon's collider,
 * snaps the paper to weightPoint and plays a short weight readout. EventAfterSpoon later sets
 * isWeigh. After that, entering the collector whose material matches the paper's own first
 * material marks that material done, shows it in the collector and hides it on the paper. The
 * transfer then hands control to another filter paper's collider, or frees the spoon for dragging
 * when there is none.
 */
using System.Collections;
using UnityEngine;
using Template;
using TMPro;
namespace CombinationReaction
{
    public class FilterPaper : MonoBehaviour
    {
        [SerializeField]
        private string collectorName;
        [SerializeField]
        private GameObject soulInCollectorGameObject;
        [SerializeField]
        private GameObject soulInFilterPaper;
        [SerializeField]
        private ParticleSystem particleSystem;
        [SerializeField]
        private Transform weightPoint;
        [SerializeField]
        private Collider scaleCollider;
        [SerializeField]
        private Collider otherFilterPaperCollider;
        public TextMeshProUGUI weightText;
        public float weight = 0.5f;
        public EventAfterSpoon eventAfterSpoon;

        FixObject fixObject;
        DragGameObject dragGameObject;
        public RepostionObject repostionObject;

        SpoonCollector.CollectorMaterial[] soulInCollector;
        string soulInMaterial;

        public bool isWeigh = false;
        private void Awake()
        {
            fixObject = GetComponent<FixObject>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();

            // Requires a SpoonCollector.Collector with at least one material on this object. Only
            // the first material's nameSoul is matched later.
            soulInMaterial = GetComponent<SpoonCollector.Collector>().Materials[0].nameSoul;
        }

        void Start()
        {
            fixObject.objectFixedEvent.AddListener(PinFilterPaper);
        }

        void PinFilterPaper()
        {
            dragGameObject.blockDrag = true;

            repostionObject.enabled = false;
            // Lets EventAfterSpoon's trigger react to the spoon once the paper sits on the scale.
            eventAfterSpoon.GetComponent<BoxCollider>().enabled = true;
            if (scaleCollider)
            {
                scaleCollider.enabled = false;
            }

            transform.position = weightPoint.position;

            // Records the new spot so RepostionObject returns the paper here rather than to its
            // old start.
            repostionObject.SetInitPostion(transform.position);
            repostionObject.enabled = false;
            StartCoroutine(weightNumber());
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<SpoonCollector.Collector>() && other.name.Equals(collectorName))
            {
                // Until EventAfterSpoon has weighed this paper, touching the collector does
                // nothing.
                if (isWeigh)
                {
                    soulInCollector = other.GetComponent<SpoonCollector.Collector>().Materials;

                    foreach (SpoonCollector.CollectorMaterial material in soulInCollector)
                    {
                        if (material.nameSoul == soulInMaterial)
                        {
                            // Turning off its own BoxCollider stops later trigger entries from
                            // repeating the transfer.
                            GetComponent<BoxCollider>().enabled = false;
                            material.isDone = true;
                            soulInCollectorGameObject.SetActive(true);

                            repostionObject.enabled = false;

                            dragGameObject.blockDrag = true;

                            if (particleSystem)
                            {
                                particleSystem.Play();
                            }
                            soulInFilterPaper.SetActive(false);
                            // Chains to the next paper. The last paper instead re-enables dragging
                            // on the spoon, which EventAfterSpoon blocked.
                            if (otherFilterPaperCollider)
                            {
                                otherFilterPaperCollider.enabled = true;
                            }
                            else
                            {
                                eventAfterSpoon.GetComponent<DragGameObject>().blockDrag = false;
                            }


                        }
                    }
                }
            }
        }
        IEnumerator weightNumber()
        {
            yield return new WaitForSeconds(0.4f);
            // Flickers random readings 0.4 s apart before settling. With weight 0.5, the first
            // reading lies between 0 and 0.4 and the second between 0 and 0.6.
            weightText.text = Random.Range(0f, weight - (weight * 0.2f)).ToString("f2");
            yield return new WaitForSeconds(0.4f);
            weightText.text = Random.Range(0f, weight + (weight * 0.2f)).ToString("f2");
            yield return new WaitForSeconds(0.4f);
            weightText.text = Random.Range(0f, weight - weight - (0.2f)).ToString("f2");
            yield return new WaitForSeconds(0f);
            // The final reading is the exact weight to two decimals.
            weightText.text = weight.ToString("f2");
        }


    }
}
