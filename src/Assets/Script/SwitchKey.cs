/*
 * Moves a switch part by a fixed offset along one local axis to show an on or off state. Switch
 * alternates between SwitchOn, which adds incrementValue, and SwitchOff, which subtracts it. It
 * then flips isOn.
 */
using UnityEngine;

namespace Template
{

    public class SwitchKey : MonoBehaviour
    {
        public enum Direction
        {
            X, Y, Z
        }
        public Direction direction;

        [SerializeField]
        private Transform switchKey;
        [SerializeField]
        private float incrementValue = 0.02f;

        public bool isOn;
        /// <summary>
        /// Picks the move from the state before the flip. For example, with x at 0 and increment
        /// 0.02, Switch moves x to 0.02 and sets isOn to true, and the next Switch returns x to 0.
        /// Calling SwitchOn or SwitchOff directly leaves isOn unchanged, so repeated direct calls
        /// keep accumulating offsets.
        /// </summary>
        public void Switch()
        {
            if (!isOn)
            {
                SwitchOn();
            }
            else
            {
                SwitchOff();
            }
            isOn = !isOn;
        }

        public void SwitchOn()
        {
            switch (direction)
            {
                case Direction.X:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x + incrementValue, switchKey.localPosition.y, switchKey.localPosition.z);
                    break;
                case Direction.Y:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y + incrementValue, switchKey.localPosition.z);

                    break;
                case Direction.Z:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z + incrementValue);
                    break;
                default:
                    break;
            }

        }
        public void SwitchOff()
        {
            switch (direction)
            {
                case Direction.X:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x - incrementValue, switchKey.localPosition.y, switchKey.localPosition.z);
                    break;
                case Direction.Y:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y - incrementValue, switchKey.localPosition.z);

                    break;
                case Direction.Z:
                    switchKey.localPosition = new Vector3(switchKey.localPosition.x, switchKey.localPosition.y, switchKey.localPosition.z - incrementValue);
                    break;
                default:
                    break;
            }
        }
    }
}
