/*
 * Hides all solution objects in solotion and marks the spoon as not full when the spoon's drag
 * ends.
 */
using UnityEngine;
using SpoonCollector;
using Template;
using UnityEngine.Events;

namespace Energychangesinchemicalreactions
{
    public class RemoveSpoonSolution : MonoBehaviour
    {

        public GameObject[] solotion;
        public DragGameObject dragGame;
        public Spoon spoon;
        void Awake()
        {
            // The listener is added in Awake, so dragGame must be assigned in the scene before
            // load.
            dragGame.onEndDrag.AddListener(() =>
            {
                Active(false);
            });
        }

        public void Active(bool active)
        {
            foreach (var item in solotion)
            {
                item.SetActive(active);
            }
            // Even Active(true) sets isFull to false; only the objects' visibility follows the
            // argument.
            spoon.isFull = false;
        }
    }
}
