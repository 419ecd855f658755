/*
 * On contact with a pipe, fills the tong once for each matching rule. On contact with an EmptyTong
 * while filled, it hands the contents over. isFill blocks refilling until EmptyTong clears it, and
 * each rule's completed flag stops the same pipe from filling twice.
 */
using UnityEngine;
using UnityEngine.Events;

namespace JO_StudyGlucose_232;

public class Tong : MonoBehaviour
{
    public Rules[] rules;

    public int currentIndex;

    public int stepIndex;

    public bool isFill;

    public UnityEvent OnFill;

    private void OnTriggerEnter(Collider other)
    {
        TongFill(other);
    }

    public void TongFill(Collider other)
    {
        if (other.GetComponent<PipeInfo>() != null && !isFill)
        {
            // pipeIndex selects the rule, so it must be a valid index into rules.
            currentIndex = other.GetComponent<PipeInfo>().pipeIndex;
            if (other.GetComponent<PipeInfo>().pipName == rules[currentIndex].objectName && !rules[currentIndex].completed)
            {
                isFill = true;
                rules[currentIndex].activeTongPice.SetActive(value: true);
                rules[currentIndex].inActivePipePice.SetActive(value: false);
                rules[currentIndex].completed = true;
                rules[currentIndex].OnFill.Invoke();
            }
            // The tong's own OnFill fires on any pipe contact while the tong is empty, even when
            // no rule matches.
            OnFill.Invoke();
        }
        EmptyTong component = other.GetComponent<EmptyTong>();
        if (component != null && isFill)
        {
            component.EmptyTongOnPaper();
        }
    }
}
