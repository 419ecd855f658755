/*
 * Advances the current step once every magnifier listed for it is done, then shows the can-go-next
 * message.
 */
using Magnifying;
using Template;
using UnityEngine;
namespace MonocotyledonsDicotyledonsPlants92
{
    /// <summary>
    /// Maps a step type to the indices in magnifyingsForPlants that must all be done before that
    /// step can end.
    /// </summary>
    [System.Serializable]
    public class RuleMagnify
    {
        public EventStepType eventStepType;
        public int[] magnifyToolindex;
    }
    public class EventReturnTable : MonoBehaviour
    {
        public MagnifyingTool magnifyingTool;
        public RuleMagnify[] ruleMagnifies;
        public void EndStep()
        {
            // For example, a rule {Flower, [0, 2]} during a Flower step returns early while entry
            // 2 is not done. A step with no matching rule passes straight through to PlayNext.
            foreach (var item in ruleMagnifies)
            {
                if (StepsOrderManager.instance.CurrentEvventType() == item.eventStepType)
                {
                    foreach (var item1 in item.magnifyToolindex)
                    {
                        if (!magnifyingTool.magnifyingsForPlants[item1].isDone)
                            return;
                    }
                }
            }
            StepsOrderManager.instance.PlayNext(StepsOrderManager.instance.CurrentEvventType());
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
        }
    }
}
