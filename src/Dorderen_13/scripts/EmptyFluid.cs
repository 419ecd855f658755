/*
 * Holds a solution fill reference, an effect object with its removal time, and a CorotinePause
 * field.
 */
using UnityEngine;

using Template;
namespace FreezingPointDrop_DORDEREN_13
{
	public class EmptyFluid : MonoBehaviour
	{
		public FillingSolotion fillingSolotion;
        public GameObject effect;

        public float timeToRemoveEffect;
        CorotinePause corotinePause;
    }
}
