/*
 * Sets two indicator lamps from the state of the Button3D on the same object. When it is clicked,
 * the shared Timer starts and the lamps turn white and green; otherwise they turn red and white.
 * Start must run before SwithcLightColor, because it caches the button and both mesh renderers.
 */
using UnityEngine;
using Template;

namespace CalciumPreparationByElectrolysis_24
{
    public class SwitchLight : MonoBehaviour
    {
        Button3D button3D;
    	[SerializeField] GameObject lightColor_1 , lightColor_2;
    	MeshRenderer lightMeshRenderer_1 , lightMeshRenderer_2;

        [System.Obsolete]
        public void Start()
        {
        	button3D = gameObject.GetComponent<Button3D>();
        	lightMeshRenderer_1 = lightColor_1.GetComponent<MeshRenderer>();
        	lightMeshRenderer_2 = lightColor_2.GetComponent<MeshRenderer>();
        }

        public void SwithcLightColor()
        {
        	// The button state is read at call time, so isClicked must be set before this is
        	// called.
        	if(button3D.isClicked){
                Timer.instance.StartTimer();
        		lightMeshRenderer_1.material.color = Color.white;
        		lightMeshRenderer_2.material.color = Color.green;
        	}
        	else{
        		lightMeshRenderer_1.material.color = Color.red;
        		lightMeshRenderer_2.material.color = Color.white;
        	}
        }
    }
}
