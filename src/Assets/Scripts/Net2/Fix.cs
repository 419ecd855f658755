/*
 * Acts as a slot that accepts one object with a given name. On contact it locks the object in
 * place, turns a part by rotateBy degrees, and writes the object's weight into the ring's m array
 * at num. When every Fix in allFix holds an object, the current step is completed; otherwise the
 * weight is shown in the text.
 */
using UnityEngine;
using TMPro;
using Template;

namespace Net2
{
public class Fix : MonoBehaviour
{
    [SerializeField] string toFixName;
    [SerializeField] Transform fixPos;
    [SerializeField] Transform toRotate;
    [SerializeField] int rotateBy ;
    [SerializeField] int num ;
    [SerializeField] Transform ring;
    [SerializeField] TMP_Text text;
    [SerializeField] Fix[] allFix;
    Quaternion x ; 
    bool rotate ;
    float t;
    bool haveThing;
    void Start()
    {
        // The target is the start rotation turned rotateBy degrees about the local y axis, fixed
        // once at start.
        x = toRotate.rotation * Quaternion.Euler(0 , rotateBy , 0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.name.Equals (toFixName)){
            if(haveThing){
                return;
            }
            
            other.GetComponent<DragGameObject>().blockDrag = true;
            other.GetComponent<RepostionObject>().enabled = false;
            other.transform.SetParent(transform);
            rotate = true;
            haveThing = true;
            other.transform.position = fixPos.position;
            GetComponent<Collider>().enabled = false;
            other.GetComponent<Collider>().enabled = false;

            // haveThing is set before IsAllDone runs, so this slot already counts as filled.
            ring.GetComponent<RingPos>().m[num] = other.GetComponent<Weight>().GetWeight();
            
            if(IsAllDone()){
                StepsOrderManager.instance.SetStepCompleted();
            }
            else{
                text.text = (  other.GetComponent<Weight>().GetWeight()).ToString();
            }
            
            
        }
    }

    

    void Update()
    {
        if(!rotate){
            return;
        }
        // Slerp starts from the current rotation each frame with a growing t, so the turn eases in
        // and lands on the target once t reaches 1, which ends the rotation.
        toRotate.rotation = Quaternion.Slerp(toRotate.rotation , x , t);

        t += Time.deltaTime;

        if(toRotate.rotation == x ){
            rotate = false;
        }
        
        
    }

    public void ResetStuff(){
        t = 0;
        haveThing = false;
    }
    
    public bool IsAllDone(){
        foreach (var item in allFix)
        {
            if(item.haveThing == false){
                return false;
            }
        }
        return true;
    }
}
}
