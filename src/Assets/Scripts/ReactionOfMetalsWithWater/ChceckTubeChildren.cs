/*
 * Reacts to tools reaching the test tube, handling each tool index once. The tool's blockDrag flag
 * marks it as handled. Index 1 colours the first mesh and the liquid and runs a timed bubble and
 * foam sequence. Index 2 colours the second mesh after a delay. Any other index is only counted.
 * When the third tool has been counted, the robot shows messageRobotSpeed for 3 s and malga6 is
 * invoked.
 */
using System.Collections;
using System.Collections.Generic;
using Liquid;
using Template;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
namespace ReactionOfMetalsWithWater
{
    public class ChceckTubeChildren : MonoBehaviour
    {
        public DragGameObject[] tools;
        public float offcetYFoam;
        public Transform foam;
        public ParticleSystem bubbles1;

        public MeshRenderer firstMesh;
        public MeshRenderer secoundMesh;

        [Space]
        public ColoringLiquid coloringLiquid;
        [Space]
        public Material firstMaterialChange;
        [Space]
        public Material secoundMaterialChange;
        [Space]
        public Material skinnedMaterialChang;
        [Space]
        public string messageRobotSpeed;
        public float timeForMagnisum;
        public float timeForCalsum;
        public float timeColorForLiquid;
        public float timeColorForBubble;
        public UnityEvent malga6;
        int counter;
        public void CheckTube(int index)
        {

            // blockDrag doubles as the "already handled" flag, so a repeated call for the same
            // tool returns before it can count twice.
            if (tools[index].blockDrag)
            {
                return;
            }
            switch (index)
            {

                case 1:
                    firstMesh.material.DOColor(firstMaterialChange.color, timeForCalsum);
                    coloringLiquid.Coloring(skinnedMaterialChang.color, timeColorForLiquid);
                    StartCoroutine(ChangePartica());

                    break;
                case 2:
                    StartCoroutine(ChangeColor());
                    break;
            }
            tools[index].blockDrag = true;
            // counter counts every first-time index, including 0, so the message and event fire on
            // the third distinct tool.
            counter++;

            if (counter == 3)
            {
                MessageRobot.instance.ShowTextMessageWith(messageRobotSpeed,false, 3f);
                malga6.Invoke();
            }
        }
        IEnumerator ChangePartica()
        {
            yield return new WaitForSeconds(timeColorForBubble);
            var particle1 = bubbles1.main;
            // The original simulation speed is cached here so it can be restored after the burst.
            var simSpeed = particle1.simulationSpeed;
            particle1.simulationSpeed = 1f;
            foam.DOMoveY(foam.position.y + offcetYFoam, timeColorForBubble / 4);
            // The current fill amount is stored as FillEmptyLiquid's lowLimitValue before the
            // level is raised by 0.1.
            coloringLiquid.GetComponent<FillEmptyLiquid>().lowLimitValue = coloringLiquid.GetComponent<LiquidContainer>().fillAmountPercent;
            coloringLiquid.GetComponent<LiquidManager>().Increase(coloringLiquid.GetComponent<LiquidContainer>().fillAmountPercent + 0.1f);

            yield return new WaitForSeconds(timeColorForBubble);
            particle1.simulationSpeed = simSpeed;
            foam.DOMoveY(foam.position.y - offcetYFoam, timeColorForBubble / 8);
            // The decrease target is read from the fill amount at this moment, not from the level
            // saved before the rise.
            coloringLiquid.GetComponent<LiquidManager>().Decrease(coloringLiquid.GetComponent<LiquidContainer>().fillAmountPercent - 0.1f);

            yield return new WaitForSeconds(timeColorForBubble);
            foam.DOScale(Vector3.zero, timeColorForBubble);

            yield return new WaitForSeconds(timeColorForBubble);
            bubbles1.Stop();

        }
        IEnumerator ChangeColor()
        {
            // The second mesh starts its 0.5 s colour tween only after timeForMagnisum seconds.
            yield return new WaitForSeconds(timeForMagnisum);
            secoundMesh.material.DOColor(secoundMaterialChange.color, 0.5f);
        }

    }
}
