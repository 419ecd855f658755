/*
 * Reparents this object under tubeParent, keeping its world position, when SetParent is called.
 */
using UnityEngine;

namespace Monosaccharides_and_Disaccharides
{
	public class ChangeParent : MonoBehaviour
	{
	    public Transform tubeParent;

	    public void SetParent() {
	        transform.SetParent(tubeParent.transform);
	    }
	}
}
