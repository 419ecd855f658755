/*
 * Per-pipe positions for holder and hot water, looked up by Pipe.index.
 */
using UnityEngine;

namespace Template
{
    [System.Serializable]
    public class PipesData
    {
        public Pipe pipe;
        public Transform holderPos;
        public Transform hotWterPos;
    }
}
