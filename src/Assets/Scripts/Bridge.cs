using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// Between the app and the web page that hosts it: hands the page the xAPI statements,
    /// and takes from the page its pause and how often it wants the step data.
    /// The statements handed over are kept in statments, as the page received them.
    /// </summary>
    public class Bridge : MonoBehaviour
    {
        public static Bridge instance;

        public delegate void PauseWeb(bool isPause);
        public event PauseWeb onPauseWeb;

        public bool isPaused;
        /// <summary>
        /// The page asks for the data of every step (true) or of the first and last only (false)
        /// </summary>
        public bool stepRequestType;

        public List<string> statments = new List<string>();

        private void Awake()
        {
            instance = this;
        }

        public void SendStatmentToJS(string statment)
        {
            statments.Add(statment);
        }

        /// <summary>
        /// Called by the page (SendMessage) when it pauses or resumes the experiment: 1 paused, 0 resumed
        /// </summary>
        public void PauseFromWeb(int pause)
        {
            isPaused = pause == 1;
            if (onPauseWeb != null)
            {
                onPauseWeb(isPaused);
            }
        }
    }
}
