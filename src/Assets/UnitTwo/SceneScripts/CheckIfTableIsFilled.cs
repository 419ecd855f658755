/*
 * In Start, hooks the Button on this GameObject to TableReference.CheckIfTableIsFilled, so a
 * Button component must be present.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Replacment
{
    public class CheckIfTableIsFilled : MonoBehaviour
    {
        [SerializeField] TableReference tableReference;

        void Start()
        {
            GetComponent<Button>().onClick.AddListener(tableReference.CheckIfTableIsFilled);
        }
    }
}
