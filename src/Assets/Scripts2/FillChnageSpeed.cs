/*
 * Change copies a speed value into solotion.FillingSpeed.
 */
using UnityEngine;
using Template;
public class FillChnageSpeed : MonoBehaviour
{
    public FillingSolotion solotion;

    public void Change(float speed)
    {
        solotion.FillingSpeed = speed;
    }
}
