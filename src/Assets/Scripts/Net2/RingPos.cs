/*
 * Moves a ring in the xz plane each frame toward the anchors t1, t2 and t3, pulled by the weights
 * in m, and keeps it within ringR of where it started.
 */
using UnityEngine;

namespace Net2
{
public class RingPos : MonoBehaviour
{
    [SerializeField] float ringR ;
    [SerializeField] Transform t1 , t2 , t3;
    public float diviedBy ; 
    public float[] m;
    Vector3 iniPos;
    void Start()
    {
        iniPos = transform.position;
        m = new float[3];
    }

    void LateUpdate()
    {
        Vector3 v1 = t1.position - transform.position;
        Vector3 v2 = t2.position - transform.position;
        Vector3 v3 = t3.position - transform.position;

        v1 = v1.normalized;
        v2 = v2.normalized;
        v3 = v3.normalized;

        // The pulls add up every frame, so unequal weights make the ring drift until the clamp
        // stops it. Example: m of (1, 1, 0), unit directions (1,0,0) and (0,0,1), and diviedBy 100
        // move the ring 0.01 in x and 0.01 in z per frame.
        float xx = (m[0] * v1.x) + (m[1] * v2.x) + (m[2] * v3.x);
        float zz = (m[0] * v1.z) + (m[1] * v2.z) + (m[2] * v3.z);

        Vector3 toGo = new Vector3(transform.position.x + (xx / diviedBy) , transform.position.y , transform.position.z + (zz / diviedBy));

        Vector3 magnitude = toGo - iniPos ;
        if(magnitude.magnitude < ringR){
            transform.position = toGo;
        }
        else{

            magnitude = Vector3.ClampMagnitude(magnitude , ringR);
            transform.position = iniPos + magnitude ;
        }

    }
}
}
