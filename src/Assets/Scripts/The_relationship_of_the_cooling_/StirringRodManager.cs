/*
 * Runs the stirring rod's mixing sequence across two beakers, driven by trigger entries and a
 * shared count. A mix animation starts when the rod enters the collider named "Beaker1" while
 * count is 0, 1 or 2, or "beaker2" while count is 3, 4 or 5. StopAnimation, passed as the
 * animation's callback, restores dragging, disables the rod's collider, completes a step at some
 * stages and advances count. Other public methods, called from events or by name through Invoke,
 * fill powder, fade liquid colours and hide copper, smoke and particles.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace The_relationship_of_the_cooling {
    public class StirringRodManager : MonoBehaviour
    {
        
        /// <summary>
        /// Cached in Start from this object; StartAnimation and StopAnimation switch them together.
        /// </summary>
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        SpatulaMixAnmation spatulaMixAnmation;

        /// <summary>
        /// Mix animation used for the beaker2 stages; the one on this object handles Beaker1.
        /// </summary>
        public SpatulaMixAnmation spatulaMixAnmation2;
        RotateWhenDrag rotateWhenDrag;
        
        public string Baker;

        public GameObject LiquidMaterial;
        public GameObject LiquidMaterial2;
        public GameObject liquid;
        public GameObject Baker1;
        public GameObject Baker2;
        public Material blueMat;
        public Material lightBlueMat;
       

        public GameObject baker2Powder;
        public GameObject powderBeakser1;
        public GameObject powderSkinned1;
        public GameObject powderSkinned2;

        public GameObject spoon;
        public GameObject smoke1;
        public GameObject smoke2;

        public GameObject copper;
        public GameObject copper2;
        public GameObject particle1;
        public GameObject particle2;

        

        public string baker2;
        public int count;

        bool lightcolor;
        bool lightcolor2;
        /// <summary>
        /// started and started2 let each liquid's light colour fade begin at most once.
        /// </summary>
        bool started;
        bool started2;
        void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }
        /// <summary>
        /// Makes copper2 hide only on the first StopAnimation at index 8.
        /// </summary>
        bool copper2Deactivatedl;

        void OnTriggerEnter(Collider other)
        {
            
            // Matching uses the other collider's GameObject name and is case-sensitive, so
            // "Beaker1" and "beaker2" must match the scene names exactly; any other name is
            // ignored.
            switch (other.name)
            {
                case "Beaker1":
                    // count selects the stage. A count outside 0 to 2 here, or 3 to 5 for beaker2,
                    // does nothing, so the stages must run in order.
                    switch (count)
                    {
                        case 0:
                            // Drag is blocked first so the rod stays put during the mix;
                            // StopAnimation runs when the animation ends.
                            StartAnimation();
                            spatulaMixAnmation.PlayMixAnimation(StopAnimation);
                            InteractionTools.instance.ActiveAll();
                            Baker1.GetComponent<Template.HighlightObject>().FillMaterial();
                            // Fades the first liquid's material instance to blueMat's colour over
                            // 8 seconds.
                            LiquidMaterial.GetComponent<SkinnedMeshRenderer>().material.DOColor(blueMat.color, 8);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend1",false, 4,MessageSize.Samll, ExpiremntType.Instruction);

                            // Powder1 runs 1.5 seconds later, found by name.
                            Invoke("Powder1", 1.5f);
                            break;
                        case 1:
                            StartAnimation();
                            spatulaMixAnmation.PlayMixAnimation(StopAnimation);
                            InteractionTools.instance.ActiveAll();
                            Baker1.GetComponent<Template.HighlightObject>().FillMaterial();
                            LiquidMaterial.GetComponent<SkinnedMeshRenderer>().material.DOColor(blueMat.color, 8);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend1", false, 4, MessageSize.Samll, ExpiremntType.Instruction);
                            Invoke("Powder1", 1.5f);
                            // The second Beaker1 pass also hides copper after 5 seconds.
                            Invoke("CopperActivation", 5);
                            break;
                        // The third Beaker1 visit only mixes and shows a message: there is no
                        // fill, colour or powder change.
                        case 2:
                            StartAnimation();
                            InteractionTools.instance.ActiveAll();
                            spatulaMixAnmation.PlayMixAnimation(StopAnimation);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend5",false, 4,MessageSize.Samll, ExpiremntType.Instruction);
                            break;
                    }
                    break;
                case "beaker2":
                    switch (count)
                    {
                        // The first beaker2 stage, reached after three finished Beaker1 mixes.
                        case 3:
                            InteractionTools.instance.ActiveAll();
                            StartAnimation();
                            spatulaMixAnmation2.PlayMixAnimation(StopAnimation);
                            Baker2.GetComponent<Template.HighlightObject>().FillMaterial();
                            LiquidMaterial2.GetComponent<SkinnedMeshRenderer>().material.DOColor(blueMat.color, 8);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend3",false, 4,MessageSize.Samll, ExpiremntType.Instruction);
                            Invoke("Powder2", 1.5f);
                            break;
                        case 4:
                            InteractionTools.instance.ActiveAll();
                            StartAnimation();
                            spatulaMixAnmation2.PlayMixAnimation(StopAnimation);
                            Baker2.GetComponent<Template.HighlightObject>().FillMaterial();
                            LiquidMaterial2.GetComponent<SkinnedMeshRenderer>().material.DOColor(blueMat.color, 8);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend1",false, 4,MessageSize.Samll, ExpiremntType.Instruction);
                            Invoke("Powder2", 1.5f);
                            // The second beaker2 pass hides copper2 after 5 seconds.
                            Invoke("CopperActivation2", 5);
                            break;
                        // The final stage also hides both smoke objects at once.
                        case 5:
                            InteractionTools.instance.ActiveAll();
                            StartAnimation();
                            spatulaMixAnmation2.PlayMixAnimation(StopAnimation);
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend4",false, 4,MessageSize.Samll, ExpiremntType.Instruction);
                            smoke1.SetActive(false);
                            smoke2.SetActive(false);
                            break;
                            
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Locks the rod: no dragging, no return to place, and no rotation while dragging.
        /// </summary>
        void StartAnimation()
        {
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            rotateWhenDrag.enabled = false;
        }
        void StopAnimation()
        {
            // This rod's collider goes off at every mix end, so it raises no further trigger
            // entries until it is re-enabled; the spoon's box collider is turned on below.
            GetComponent<Collider>().enabled = false;
            
            dragGameObject.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            spoon.GetComponent<BoxCollider>().enabled = true;
           
            
            // At instruction index 6, copper is hidden at every mix end; at index 8, copper2 is
            // hidden only once, through the copper2Deactivatedl flag.
            if (ListInstructionsManager.instance.currentIndex == 6){
                copper.SetActive(false);
            }
            if (ListInstructionsManager.instance.currentIndex == 8 && !copper2Deactivatedl)
            {
               copper2.SetActive(false);
                copper2Deactivatedl = true;
            }
            // count is tested before the increment, so steps complete after the first and third
            // Beaker1 mixes and the last beaker2 mix. For example, count 2 completes a step and
            // then becomes 3, ready for beaker2.
            if (count == 0 || count == 2||count == 5)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                
            }
            count++;
        }

        /// <summary>
        /// Raises the first powder fill by 100; ChangeColor2 does the same for the second.
        /// </summary>
        public void ChangeColor(){
            
            powderSkinned1.GetComponent<FillingSolotion>().Increase(100);
        }
        public void ChangeColor2()
        {
            powderSkinned2.GetComponent<FillingSolotion>().Increase(100);

        }
        public void RobotMassage(){
            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend1", false, 4, MessageSize.Samll, ExpiremntType.Instruction);
        }

        public void RobotMassage1()
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType("Blend6", false, 4, MessageSize.Mid, ExpiremntType.Instruction);
        }

        /// <summary>
        /// Switches the step order and completes the instruction only at index 12.
        /// </summary>
        public void Next(){
            if(ListInstructionsManager.instance.currentIndex == 12){
                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder();
                ListInstructionsManager.instance.SetComplete();

                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            }
        }
        
        /// <summary>
        /// Calls Decrease with 0 on the first powder's FillingSolotion; scheduled 1.5 seconds after
        /// a Beaker1 fill.
        /// </summary>
        public void Powder1(){
            powderSkinned1.GetComponent<FillingSolotion>().Decrease(0);
        }
        public void Powder2()
        {
            powderSkinned2.GetComponent<FillingSolotion>().Decrease(0);

        }

        /// <summary>
        /// Only the first call starts the 3-second fade to lightBlueMat's colour; later calls leave
        /// it running.
        /// </summary>
        public void ChangeColorPerTime() {
            if (!started)
            {
                LiquidMaterial.GetComponent<SkinnedMeshRenderer>().material.DOColor(lightBlueMat.color, 3);
            }
            started = true;
        }

        public void CopperActivation(){
            copper.SetActive(false);
        }

        public void ChangeColorPerTime2()
        {
            if (!started2)
            {
                LiquidMaterial2.GetComponent<SkinnedMeshRenderer>().material.DOColor(lightBlueMat.color, 3);
            }
            started2 = true;
           
            
        }

        public void CopperActivation2()
        {
            copper2.SetActive(false);
        }

        /// <summary>
        /// Hides both particle objects.
        /// </summary>
        public void DestroyParticle(){
            particle1.SetActive(false);
            particle2.SetActive(false);
        }

    }

}
