/*
 * Moves a strip's material through a list of colours, one step each time SandPaper touches it.
 * Reaching the last colour sets sandPaperUsed, and DropAndFix requires that flag before it accepts
 * the strip.
 */
using UnityEngine;
using Template;

namespace Electrones
{
    public class ColorChangeOnScratch : MonoBehaviour
    {
        [SerializeField] Color[] colors;
        Renderer currentRender;
        public int counter;
        public float duration = 1;
        public bool sandPaperUsed;
        // Start is called before the first frame update
        void Start()
        {
            currentRender = GetComponent<Renderer>();
        }

        public void ChangeColor()
        {

            // With four colours and counter starting at 0, three calls step counter to 1, 2 and 3,
            // and each of them sends an xAPI event. The fourth call finds 3 ≥ 3 and only sets
            // sandPaperUsed. colors[0] is never applied here.
            if (counter >= colors.Length - 1)
            {
                sandPaperUsed = true;
            }
            else
            {
                counter = counter + 1;
                currentRender.material.color = colors[counter];
                XAPISender.instance.SendLRSEvent(" Clean the strips of material ", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
        }

        void OnMouseDown()
        {
            XAPISender.instance.SendLRSEvent(" Strips of material picked up", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }
    }
}
