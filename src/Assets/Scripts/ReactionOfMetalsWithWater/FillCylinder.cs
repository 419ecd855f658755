/*
 * Each of the three fill methods calls ChemicalBlend.Decrease, with targets 90, 80 and 70 in that
 * order, and prints the digit of its step.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class FillCylinder : MonoBehaviour
    {
        public FillingSolotion ChemicalBlend;

        public void FirstFill()
        {
            ChemicalBlend.Decrease(90f);
            print('1');
        }
        public void SecondFill()
        {
            ChemicalBlend.Decrease(80f);
            print('2');
        }
        public void ThirdFill()
        {
            ChemicalBlend.Decrease(70f);
            print('3');
        }
    }
}
