/*
 * Drives the balance key for the cube-in-water part of the experiment. Clicks count only while
 * CubsManager reports a cube attached. Each one rotates the key, hides the tools through
 * RemoveTools and advances blend-shape weights for whichever material Cube last stored in cube.
 * When the cube blend reaches its threshold, the matching method runs once: it plays the water
 * effect and sound, fills the graduated cylinder, sets the volume and force texts, marks
 * instruction step 4 complete and unlocks that material's input fields. It then clears
 * CubsManager.isCubeAdded. At instruction index 10 the same trigger also fills in the second row
 * of readings.
 */
using System.Collections;
using Language;
using Template;
using TMPro;
using UnityEngine;

namespace ArchimedesPrinciple
{
    public class BalanceKey : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, and Cube writes the chosen material through it, so the last BalanceKey to
        /// wake is the one those writes reach.
        /// </summary>
        public static BalanceKey instance;

        [SerializeField]
        private TMP_InputField[] inputFieldWood;
        [SerializeField]
        private TMP_InputField[] inputFieldMetal;

        [SerializeField]
        private GameObject balanceKey;
        [SerializeField]
        private GameObject arrowPointer;

        [SerializeField]
        private ParticleSystem waterEffect;
        [SerializeField]
        private GameObject graduateCylinder;

        [SerializeField]
        private GameObject[] counter;

        [SerializeField]
        private GameObject[] balanceValue;

        [SerializeField]
        private GameObject balanceValueInAir;

        /// <summary>
        /// Starts as AllCubes, which matches neither switch case, so clicks change nothing until
        /// Cube.AnimationWoodCube stores wood or metal here.
        /// </summary>
        public CubeMatieral cube = CubeMatieral.AllCubes;

        [SerializeField]
        private SkinnedMeshRenderer woodPointer;
        [SerializeField]
        private SkinnedMeshRenderer metalPointer;

        /// <summary>
        /// Blend weight added to the cube per click. From a start of 0, wood reads 60 on the
        /// seventh click and metal reads 90 on the tenth, since each method compares the weight
        /// read before adding.
        /// </summary>
        private int index = 10;

        [Header("AnimationStrings")]
        private string woodPointerBoolName = "pointerAnim";
        private string woodPointerName = "pointerBlendAnimation";
        private string metalPointerBoolName = "playPointerAnimation";
        private string metalPointerBoolName2 = "AnimationPart2";
        private string metalPointerName = "metalPointerBlend";
        private string metalPointerName2 = "PointerAnaimationPart2";

        [SerializeField]
        private Animator balanceWoodPointer;
        [SerializeField]
        private Animator balanceMetalPointer;

        [SerializeField]
        private SkinnedMeshRenderer woodBlend;
        [SerializeField]
        private SkinnedMeshRenderer metalBlend;

        [SerializeField]
        private SkinnedMeshRenderer beakerBlend;

        [SerializeField]
        private Beaker graduateBlend;

        [SerializeField]
        private TextMeshProUGUI text;
        [SerializeField]
        private TextMeshProUGUI balanceText;

        [SerializeField]
        private GameObject graduateActiveBlend;

        private void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// Latch for the wood sequence: once true, WoodCube changes nothing more, and this class
        /// never clears it.
        /// </summary>
        bool changeValue;



        /// <summary>
        /// Unity calls this for a click on this object's collider; nothing happens unless a cube
        /// has entered CubsManager's trigger.
        /// </summary>
        void OnMouseDown()
        {
            if (CubsManager.instance.isCubeAdded)
            {
                balanceKey.transform.Rotate(10, -2, 0);
                RemoveTools.instance.ActiveAll(false);
                arrowPointer.SetActive(false);
                balanceValueInAir.SetActive(false);

                switch (cube)
                {
                    case CubeMatieral.wood:
                        WoodCube();
                        break;
                    case CubeMatieral.metal:
                        MetalCube();
                        break;
                }
            }
        }
        /// <summary>
        /// Metal counterpart of changeValue, set in MetalCube and never cleared here.
        /// </summary>
        bool valueReached;
        void WoodCube()
        {
            if (!changeValue)
            {
                float blendcube = woodBlend.GetBlendShapeWeight(0);
                float pointer = woodPointer.GetBlendShapeWeight(0);

                woodBlend.SetBlendShapeWeight(0, blendcube + index);
                woodPointer.SetBlendShapeWeight(0, pointer + 20);

                // The trigger is an exact float match on 60, so a start weight off the multiples
                // of 10 would step past it and never fire.
                if (blendcube == 60)
                {
                    float beakerPointer = beakerBlend.GetBlendShapeWeight(0);
                    beakerBlend.SetBlendShapeWeight(0, beakerPointer + 3);
                    balanceWoodPointer.SetBool(woodPointerBoolName, true);
                    balanceWoodPointer.Play(woodPointerName);
                    changeValue = true;
                    waterEffect.Play();
                    SoundSceneManager.instance.PlayClip(1);
                    graduateActiveBlend.SetActive(true);
                    graduateBlend.Fill(22f);

                    // StartCoroutine runs ChangesBlend up to its first yield at once, so it
                    // samples fullAmmountFill now, before the index-10 branch below resets it to
                    // 0.
                    StartCoroutine(ChangesBlend());
                    graduateCylinder.GetComponent<CalculateWeight.Weight>().weight = 20f;
                    counter[0].SetActive(true);
                    text.text = "0.00002 m<sup>3</sup>";


                    balanceValue[0].SetActive(true);
                    balanceText.text = (0).ToString("0 N");

                    // Clearing this makes OnMouseDown ignore clicks until CubsManager sees a cube
                    // enter again.
                    CubsManager.instance.isCubeAdded = false;
                    MessageRobot.instance.ShowTextMessageWith("AlertWeightInLiquidMessage", false, 4);
                    StepsOrderTemplate.instance.SetStepCompleted(4);

                    foreach (TMP_InputField inputfield in inputFieldWood)
                    {
                        inputfield.interactable = true;
                    }

                    // At index 10 the same click also shows counter and balance entry 1, refills
                    // with 12 and shows the second volume.
                    if (ListInstructionsManager.instance.currentIndex == 10)
                    {
                        graduateActiveBlend.SetActive(true);
                        graduateBlend.GetComponent<FillingSolotion>().fullAmmountFill = 0;
                        graduateBlend.Fill(12f);
                        counter[1].SetActive(true);
                        balanceValue[1].SetActive(true);
                        balanceText.text = (0).ToString("0 N");
                        graduateCylinder.GetComponent<CalculateWeight.Weight>().weight = 20;
                        text.text = "0.0000159 m<sup>3</sup>";
                    }
                }
            }
        }

        void MetalCube()
        {
            if (!valueReached)
            {
                float blendcube = metalBlend.GetBlendShapeWeight(0);
                float pointer = metalPointer.GetBlendShapeWeight(0);

                metalBlend.SetBlendShapeWeight(0, blendcube + index);
                metalPointer.SetBlendShapeWeight(0, pointer + 20);

                // Unlike wood, metal uses >=, so any weight of 90 or more fires it; the compared
                // weight is the one read before this click's add.
                if (blendcube >= 90)
                {
                    float beakerPointer = beakerBlend.GetBlendShapeWeight(0);
                    beakerBlend.SetBlendShapeWeight(0, beakerPointer + 10);
                    balanceMetalPointer.SetBool(metalPointerBoolName, true);
                    balanceMetalPointer.Play(metalPointerName);
                    valueReached = true;
                    graduateActiveBlend.SetActive(true);
                    graduateBlend.Fill(30.5f);
                    waterEffect.Play();
                    SoundSceneManager.instance.PlayClip(1);

                    StartCoroutine(ChangesBlend());
                    graduateCylinder.GetComponent<CalculateWeight.Weight>().weight = 27f;
                    counter[0].SetActive(true);
                    text.text = "0.000027 m<sup>3</sup>";

                    balanceValue[0].SetActive(true);
                    // First-row force reading; at index 10 the branch below overwrites it with
                    // 0.39 N and sets the cylinder weight to 34.
                    balanceText.text = "0.46 N";


                    CubsManager.instance.isCubeAdded = false;
                    MessageRobot.instance.ShowTextMessageWith("AlertWeightInLiquidMessage", false, 4);

                    foreach (TMP_InputField inputfield in inputFieldMetal)
                    {
                        inputfield.interactable = true;
                    }

                    StepsOrderTemplate.instance.SetStepCompleted(4);


                    // At index 10 the metal branch also plays the pointer's second animation part
                    // before showing the second-row values.
                    if (ListInstructionsManager.instance.currentIndex == 10)
                    {
                        graduateActiveBlend.SetActive(true);
                        graduateBlend.GetComponent<FillingSolotion>().fullAmmountFill = 0;
                        graduateBlend.Fill(30.5f);
                        balanceMetalPointer.SetBool(metalPointerBoolName2, true);
                        balanceMetalPointer.Play(metalPointerName2);
                        counter[1].SetActive(true);
                        balanceValue[1].SetActive(true);
                        text.text = "0.000027 m<sup>3</sup>";
                        balanceText.text = "0.39 N";
                        graduateCylinder.GetComponent<CalculateWeight.Weight>().weight = 34;
                    }
                }
            }
        }


        /// <summary>
        /// Waits one second, then sets the beaker blend to 65 if the sampled fill was 22 or 30.5,
        /// the amounts passed to Fill in WoodCube and MetalCube. Any other value leaves the beaker
        /// where the trigger step put it.
        /// </summary>
        IEnumerator ChangesBlend()
        {
            var val = graduateBlend.GetComponent<FillingSolotion>().fullAmmountFill;
            yield return new WaitForSeconds(1f);

            if (val == 22 || val == 30.5f)
            {
                beakerBlend.SetBlendShapeWeight(0, 65);
            }
        }

    }
}
