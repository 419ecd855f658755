/*
 * Runs colour and visibility changes in a reaction scene. These are DOTween colour fades on paper
 * and water materials plus delayed calls started by Invoke. A trigger contact from the object
 * named Beekername starts the first paper fade three seconds later.
 */
using UnityEngine;
using DG.Tweening;

namespace Detection_of_acidity_or_basicity_of_baking_powder
{
    public class RedPpaerManager : MonoBehaviour
    {
        public string Beekername;
        public MeshRenderer mesh;
        public MeshRenderer mesh2;
        public GameObject waterBeaker;
        public Color mat;
        public Color mat2;
        public Color WaterMat;
        public GameObject bubble;

        void OnTriggerEnter(Collider other)
        {
            // The match uses the exact object name, so a renamed beaker never starts the fade.
            if (other.name.Equals(Beekername))
            {
                Invoke("ChangeColor", 3);
            }
        }
        public void ChangeColorTimer(string name)
        {
            // The string is passed to Invoke, so it must be the name of a method on this
            // component, such as "ChangeBluePaper".
            Invoke(name, 1);
        }
        public void ChangeColor()
        {
            // Fades the first material slot to mat over six seconds.
            mesh.materials[0].DOColor(mat, 6f);
        }
        public void ChangeBluePaper()
        {
            mesh2.materials[0].DOColor(mat2 , 8f);
        }
        public void CHangeWaterColor()
        {
            waterBeaker.GetComponent<SkinnedMeshRenderer>().materials[0].DOColor(WaterMat,3);
        }


        public void waterColorEmission()
        {
            // Sets the emission to white scaled by 0.2, a dim grey glow.
            waterBeaker.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.white * 0.2f);
        }
        public void StartTimer()
        {
            // The bubble object is hidden twenty seconds after this call.
            Invoke("DisableTheBubbles", 20);
        }
        public void DisableTheBubbles()
        {
            bubble.SetActive(false);
        }
    }
}
