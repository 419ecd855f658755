/*
 * Holds a single settable flag, CheckOnCube, with no behaviour of its own.
 */
using UnityEngine;

namespace ArchimedesPrinciple
{
    public class Checker : MonoBehaviour
    {
        private bool checkOnCube;
        public bool CheckOnCube { get => checkOnCube; set => checkOnCube = value; }

    }
}
