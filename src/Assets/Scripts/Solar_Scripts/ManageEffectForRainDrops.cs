/*
 * Shrinks the ice object to zero scale over 120 seconds with a DOTween tween, then deactivates
 * this component's own GameObject. OnTimeFinished swaps the bowl for the ice bowl and hides the
 * ice.
 */
using DG.Tweening;
using UnityEngine;

public class ManageEffectForRainDrops : MonoBehaviour
{
    public GameObject ice;
    public GameObject bowl;
    public GameObject icebowl;


    public void OnstepEnter()
    {
        ice.transform.DOScale(Vector3.zero, 120.0f)
            .OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
    }
    public void OnTimeFinished()
    {
        
        bowl.SetActive(false);
        icebowl.SetActive(true);
        ice.SetActive(false);
         
    }


    void Update()
    {
        
    }
}
