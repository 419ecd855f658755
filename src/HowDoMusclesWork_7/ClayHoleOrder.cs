/*
 * Completes step 4 once enough clay objects are deactivated, as judged by the InBound check on
 * their count.
 */
using Template;
using UnityEngine;
namespace HowDoMusclesWork_7
{
    public class ClayHoleOrder : MonoBehaviour
    {
        [SerializeField] private GameObject[] clays = default;

        public void CheckClaysActive()
        {
            var count = 0;
            foreach (var item in clays)
            {
                if (!item.activeSelf)
                {
                    count++;
                }
            }
            // count is the number of inactive clays; for example, 3 hidden out of 3 gives 3.
            if (!count.InBound(clays))
            {
                StepsOrderManager.instance.SetStepCompleted(4);
            }
        }
    }
}
