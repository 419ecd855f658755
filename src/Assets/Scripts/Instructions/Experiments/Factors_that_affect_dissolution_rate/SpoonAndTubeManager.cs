/*
 * Counts spoon, cylinder, bottle, crystal and powder actions in the dissolution experiment and
 * reacts to each count. Spoon and cylinder counts enable the next tube's BoxCollider. Bottle and
 * powder calls decrease FillingSolotion levels by fixed amounts. Start caches the SimpleSpoon on
 * this object, which CrystalCounter and IsFilFalse use.
 */
using Template;
using UnityEngine;
namespace FactorsAffectingDissolutionRate
{
    public class SpoonAndTubeManager : MonoBehaviour
    {
        public int spoonCounter;

        public int clynderCounter;
        public int BottleCounter;


        //first tube
        bool firstTube;
        bool seconedTube;

        public GameObject[] tube;
       
        SimpleSpoon sspoon;
        public FillingSolotion fillingSolotion;
        public FillingSolotion bottleSolotion;

        public GameObject[] crystalActivation;
        public FillingSolotion powder;

        public GameObject cylinder;

        public GameObject[] bottles;

        int counter;

        void Start()
        {
            sspoon = GetComponent<SimpleSpoon>();
           
             

        }
        public void CrystalCounter()
        {
            // Count N enables tube[N-1] for N from 1 to 6, and counts past 6 enable nothing. Only
            // the first count clears the spoon's isFill and sets firstTube, which count 2 needs.
            // If the public spoonCounter starts above zero, count 2 can arrive without firstTube
            // set, and tube[1] then stays disabled.
            spoonCounter++;
            if (!firstTube)
            {
                if (spoonCounter == 1)
                {
                    tube[0].GetComponent<BoxCollider>().enabled = true;
                    sspoon.isFill = false;
                    firstTube = true;

                }

            }
            if (firstTube)
            {
                
                if (spoonCounter == 2)
                {
                    tube[1].GetComponent<BoxCollider>().enabled = true;
                  

                }
               
            }
          

            if (spoonCounter == 3)
            {
                tube[2].GetComponent<BoxCollider>().enabled = true;
               

            }
            if (spoonCounter == 4)
            {
                tube[3].GetComponent<BoxCollider>().enabled = true;
                

            }
            if (spoonCounter == 5)
            {
                tube[4].GetComponent<BoxCollider>().enabled = true;
                

            }

            if (spoonCounter == 6)
            {
                tube[5].GetComponent<BoxCollider>().enabled = true;
               

            }
        }
        public void CylinderCounter()
        {
            // Example: the first call enables tube[0], the second enables tube[1], and later calls
            // do nothing.
            clynderCounter++;
            if (clynderCounter==1)
            {
                tube[0].GetComponent<BoxCollider>().enabled = true;
                

            }
            if (clynderCounter == 2)
            {
                tube[1].GetComponent<BoxCollider>().enabled = true;


            }
        }
        public void RobotMessage()
        {
        }

        public void IsFilFalse()
        {
            sspoon.isFill = false;
        }

        public void BottleCounterSolotion()
        {
            // Calls one to four pass 24, 19, 14 and 10 to Decrease; a fifth and later calls change
            // nothing.
            BottleCounter++;
            if (BottleCounter == 1)
            {
                bottleSolotion.Decrease((float)24);
              
            }
            if (BottleCounter == 2)
            {
                bottleSolotion.Decrease((float)19);
           
            }
            if (BottleCounter == 3)
            {
                bottleSolotion.Decrease((float)14);
           
            }
            if (BottleCounter == 4)
            {
                bottleSolotion.Decrease((float)10);
                
            }
        }
        public void Crystal()
        {
            // counter is raised before use, so the first call hides crystalActivation[1], not [0].
            // Calls one to four hide entries 1 to 4, and later calls do nothing.
            counter++;
            if (counter < 5)
            {
                crystalActivation[counter].SetActive(false);
            }
        }
        int pownderamount=100;

        public void Powder()
        {
            // The amount starts at 100 and only falls, so this check always passes: successive
            // calls pass 100, 90, 80 and so on, dropping by 10 each time.
            if (pownderamount < 101)
            {
                powder.Decrease(pownderamount);
            }
            pownderamount -= 10;
        }
    }
}
