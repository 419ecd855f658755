/*
 * Handles a wood stick picking up yogurt and mixing it on the slide. The first named object shows
 * the drip. The second named object, hit only after that, starts the mixing animation, camera move
 * and yogurt scaling. When the animation ends, EndAnimation restores the stick and camera and
 * completes step 4.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BacteriaInYogurt
{
  public class YogurtInWoodStick : MonoBehaviour
  {
    /// <summary>
    /// Element 0 is the object that fills the stick and element 1 is where it is mixed, so at least
    /// two names are needed.
    /// </summary>
    [SerializeField] private string[] objectName;

    [SerializeField] private GameObject yogertDrip;
    [SerializeField] private GameObject yogertOnSlice;
    [SerializeField] private GameObject waterOnSlice;

    [SerializeField] private GameObject woodStick;
    [SerializeField] private GameObject mixedYogurt;

    bool isFill;
    private void OnTriggerEnter(Collider other)
    {
      if (other.gameObject.name == objectName[0])
      {
        if (!isFill)
        {
          yogertDrip.SetActive(true);
          isFill = true;
        }
      }

      // Only a stick that was filled earlier can start the mix; it can fire again while isFill
      // stays true.
      if (other.gameObject.name == objectName[1] && isFill)
      {
        yogertDrip.SetActive(false);
        yogertOnSlice.SetActive(true);
        EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(0);


        woodStick.GetComponent<RepostionObject>().enabled = false;
        woodStick.GetComponent<RotateWhenDrag>().enabled = false;

        
        // EndAnimation is handed in as the callback for when the mix animation finishes.
        woodStick.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(EndAnimation);

        // Grows the mixed yogurt to full scale over 10 seconds, alongside the mix animation.
        mixedYogurt.transform.DOScale(new Vector3(1, 1, 1),10);



        woodStick.GetComponent<Collider>().enabled = false;

      }
    }

    private void EndAnimation()
    {
      yogertOnSlice.SetActive(false);
      waterOnSlice.SetActive(false);
      woodStick.GetComponent<RepostionObject>().enabled = true;

      EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();

      StepsOrderManager.instance.SetStepCompleted(4);
    }

    /// <summary>
    /// Enlarges the mixed yogurt to 1.7 over 4 seconds.
    /// </summary>
    public void ChangeDripScale()
    {
      mixedYogurt.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 4);

    }

  }
}
