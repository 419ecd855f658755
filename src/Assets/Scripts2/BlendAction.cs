/*
 * Forwards Blend values to fillingSolotion. It increases when shouldIncrease is set, otherwise
 * decreases when shouldDecrease is set, so increase wins if both are set.
 */
using UnityEngine;
using Template;
public class BlendAction : MonoBehaviour
{
    public bool shouldDecrease;
    public bool shouldIncrease;

    public FillingSolotion fillingSolotion;

    public void Blend(float value)
    {
        if (shouldIncrease)
        {
            fillingSolotion.Increase(value);
        }else if (shouldDecrease)
        {
            fillingSolotion.Decrease(value);
        }
    }

}
