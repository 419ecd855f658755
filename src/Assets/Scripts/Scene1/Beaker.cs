/*
 * Forwards fill and empty requests to the FillingSolotion on the same object by raising its
 * increase or decrease flag. The amount overloads also shift fullAmmountFill by the given amount.
 * instance is set in Start, so code running in another Awake still sees it as null.
 */
using UnityEngine;

namespace Template
{
    public class Beaker : MonoBehaviour
    {
        public static Beaker instance;

        FillingSolotion fillingSolotion;
        private void Awake()
        {
            fillingSolotion = GetComponent<FillingSolotion>();
        }
        // Start is called before the first frame update
        void Start()
        {
            instance = this;
        }

        public void Fill()
        {
            fillingSolotion.shouldIncrease = true;
        }

        public void Fill(float amountfill)
        {
            fillingSolotion.shouldIncrease = true;
            fillingSolotion.fullAmmountFill += amountfill;
        }

        public void Empty(float amountfill)
        {
            fillingSolotion.shouldDecrease = true;
            fillingSolotion.fullAmmountFill -= amountfill;
        }


    }
}
