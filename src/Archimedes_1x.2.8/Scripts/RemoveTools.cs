/*
 * Switches groups of experiment tools on or off as a unit. ActiveAll sets the move, base, pointer
 * and animation parts to one state and writes the same value to each pointer Animator's named
 * bool. InActiveAll restores a fixed layout: move, base and pointer parts shown, pointer bools
 * false, and animation and blend parts hidden.
 */
using UnityEngine;

namespace ArchimedesPrinciple
{
    public class RemoveTools : MonoBehaviour
    {
        public static RemoveTools instance;
        public GameObject[] basePart;
        public GameObject[] movePart;
        public GameObject[] pointer;
        /// <summary>
        /// Parallel to pointer: pointerBoolName[i] is set on pointer[i]'s Animator, so pointer
        /// needs at least as many entries and each must have an Animator.
        /// </summary>
        public string[] pointerBoolName;

        public GameObject[] animationPart;
        public GameObject[] blendPart;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Leaves blendPart untouched; only InActiveAll hides it.
        /// </summary>
        public void ActiveAll(bool value)
        {
            foreach (GameObject part in movePart)
            {
                part.SetActive(value);
            }

            foreach (GameObject part in basePart)
            {
                part.SetActive(value);
            }

            for (int i = 0; i < pointerBoolName.Length; i++)
            {
                pointer[i].GetComponent<Animator>().SetBool(pointerBoolName[i], value);
            }

            foreach (GameObject part in pointer)
            {
                part.SetActive(value);
            }

            foreach (GameObject part in animationPart)
            {
                part.SetActive(value);
            }
        }

        public void InActiveAll()
        {
            foreach (GameObject part in movePart)
            {
                part.SetActive(true);
            }

            foreach (GameObject part in basePart)
            {
                part.SetActive(true);
            }

            for (int i = 0; i < pointerBoolName.Length; i++)
            {
                pointer[i].GetComponent<Animator>().SetBool(pointerBoolName[i], false);
            }

            foreach (GameObject part in pointer)
            {
                part.SetActive(true);
            }

            foreach (GameObject part in animationPart)
            {
                part.SetActive(false);
            }

            foreach (GameObject part in blendPart)
            {
                part.SetActive(false);
            }
        }



    }
}
