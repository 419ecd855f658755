/*
 * On Start, sets local x to a fixed factor times Mathf.Tan of the paper's angleValue, which
 * Mathf.Tan reads as radians.
 */
using UnityEngine;

namespace Refraction{
public class RulerBasedOnRotation : MonoBehaviour
{
   public float xPos;
   public AnglePaper Angle;
   void Start()
    {
       float a= Angle.angleValue;
        xPos=1.007259f*Mathf.Tan(a);
     transform.localPosition=new Vector3(xPos,transform.localPosition.y,transform.localPosition.z);
    }
}
}
