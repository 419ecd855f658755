/*
 * Context-menu helper that copies clips into a ListInstructionsManager's instructions, one audio
 * list per language index.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Template
{
    public class AssignAudio : MonoBehaviour
    {
        public List<AudiosList> audios;

        [ContextMenu("set audio")]
        public void SetAudio()
        {
            var list = GetComponent<ListInstructionsManager>();

            for (int i = 0; i < audios.Count; i++)
            {
                // A language is copied only when it has exactly one more instruction than clips,
                // so its last instruction keeps its clip.
                if (list.instructionsLanguages[i].instructions.Length - 1 == audios[i].audio.Count)
                {
                    for (int j = 0; j < audios[i].audio.Count; j++)
                    {
                        list.instructionsLanguages[i].instructions[j].soundClip = audios[i].audio[j];
                    }
                }
            }
        }

    }

}
