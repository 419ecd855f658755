/*
 * In Start, hooks the Button on this GameObject to DropDownHandler.CheckIfHeFinishedTable, so
 * clicking it checks whether every equation is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Replacment
{
    public class CloseTableButton : MonoBehaviour
    {
        [SerializeField] DropDownHandler dropDownHandler;

        private void Start()
        {
            GetComponent<Button>().onClick.AddListener(dropDownHandler.CheckIfHeFinishedTable);
        }
    }

}
