/*
 * Defines a component with no members, so attaching it adds no behaviour.
 */
using UnityEngine;


namespace Salt
{
    public class MoveLens : MonoBehaviour
    {
       
    }
}
