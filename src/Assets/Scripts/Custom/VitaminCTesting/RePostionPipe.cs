/*
 * When the pipe is not being dragged, eases it each frame toward its start position, or toward its
 * hot-water slot from PipesManager while PipeInfo reports it in hot water.
 */
using UnityEngine;

namespace Template
{ 
    public class RePostionPipe : MonoBehaviour
    {
        PipeInfo PipeInfo;
        DragGameObject dragGameObject;
        Vector3 initPostion;
        Pipe pipe;

        private void Awake()
        {
            // The position at Awake is the pipe's home.
            initPostion = transform.position;
            pipe = GetComponent<Pipe>();
            PipeInfo = GetComponent<PipeInfo>();
            dragGameObject = GetComponent<DragGameObject>();
        }


        private void Update()
        {
            if (!dragGameObject.isDraging && !PipeInfo.inHotWater)
            {
                // Lerp by 0.1 per frame covers 10% of the remaining distance, so a 1 m gap becomes
                // 0.9 m after one frame; the speed depends on frame rate.
                transform.position = Vector3.Lerp(transform.position, initPostion, 0.1f);
            }
            else if (!dragGameObject.isDraging && PipeInfo.inHotWater)
            {
                Debug.Log(gameObject.name);
                transform.position = Vector3.Lerp(transform.position, PipesManager.instance.pipesDatas[pipe.index].hotWterPos.position, 0.1f);
            }
        }
    }
}
