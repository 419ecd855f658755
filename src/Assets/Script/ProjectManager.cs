/*
 * Exposes the scene's ProjectType setting through a static instance assigned in Awake, with three
 * editor context-menu entries.
 */
using UnityEngine;
namespace Template
{
    public class ProjectManager : MonoBehaviour
    {
        public static ProjectManager instance;
        public ProjectType projectType;

        void Awake()
        {
            instance = this;
        }

        [ContextMenu("UAE")]
        public void SetUAE()
        {
        }
        [ContextMenu("Ixledor")]
        public void SetItech()
        {
        }
        [ContextMenu("Bellalia")]
        public void SetBellalia()
        {
        }

    }
}
