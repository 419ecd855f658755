/*
 * An empty MonoBehaviour; adding it gives an object no behaviour.
 */
using Template;
using UnityEngine;

public class StartTemp : MonoBehaviour
{


}
