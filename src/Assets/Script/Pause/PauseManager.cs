/*
 * Freezes and restores scene playback when the experiment pause and resume events fire. Init
 * gathers every ParticleSystem, Animator, SequnceImages and AudioSource in the scene, inactive
 * ones included, and builds matching Temp lists that hold one saved state per object at the same
 * index. Paused first refreshes those saved states, then halts DOTween, tools, instruction sound,
 * the audio listener and the timer before freezing each object. Resume undoes the same steps and
 * restores each object from its saved state. isPaused turns a second pause or resume in a row into
 * a no-op.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    /// <summary>
    /// Speed an Animator had before pausing; Pause sets it to 0 and UnPause writes this value back.
    /// </summary>
    [Serializable]
    public class TempAnimData
    {
        public float speed;
    }
    [Serializable]
    public class TempParticleData
    {
        public bool isPlay;
    }
    [Serializable]
    public class TempSequnceData
    {
        public bool isPlay;
    }
    [Serializable]
    public class TempAudioData
    {
        public bool isPlay;
    }
    public class PauseManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; when several PauseManagers exist, the last one to wake is the one
        /// referenced.
        /// </summary>
        public static PauseManager instance;


        //agen several Debug Stramming Asstes
        #region
        public bool isPaused = false;

        /// <summary>
        /// Each list below is paired by index with the Temp list of the same kind. UpdateData and
        /// UnPause index both lists by position, which is why AddParticle and AddAnim add to both.
        /// </summary>
        public List<ParticleSystem> systems;
        public List<Animator> anim;
        public List<SequnceImages> sequnceImages;

        public List<UnityEngine.AudioSource> audioSources;



        #endregion


        #region 
        /// <summary>
        /// For Animation
        /// </summary>
        public List<TempAnimData> tempAnimDatas;
        /// <summary>
        /// For Partical 
        /// </summary>
        public List<TempParticleData> tempParticles;
        /// <summary>
        /// For Sequence
        /// </summary>
        public List<TempSequnceData> tempSequnceData;



        public List<TempAudioData> tempAudioDatas;

        #endregion




        void Awake()
        {
            instance = this;


        }



        private void Start()
        {
            EventsManager.psuseExp += Paused;
            EventsManager.resumExp += Resume;

            Init();
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= Paused;
            EventsManager.resumExp -= Resume;
        }







        /// <summary>
        /// init Debug Streming Assets and store infomitaion 
        /// </summary>
        public void Init()
        {

            tempAnimDatas = new List<TempAnimData>();
            tempParticles = new List<TempParticleData>();
            tempSequnceData = new List<TempSequnceData>();


            tempAudioDatas = new List<TempAudioData>();




            systems = new List<ParticleSystem>();
            anim = new List<Animator>();
            sequnceImages = new List<SequnceImages>();

            audioSources = new List<UnityEngine.AudioSource>();





            // Passing true also finds objects on inactive GameObjects; anything created later is
            // tracked only if it is passed to AddParticle or AddAnim.
            systems.AddRange(FindObjectsOfType<ParticleSystem>(true));
            anim.AddRange(FindObjectsOfType<Animator>(true));
            sequnceImages.AddRange(FindObjectsOfType<SequnceImages>(true));

            audioSources.AddRange(FindObjectsOfType<UnityEngine.AudioSource>(true));



            SetInitData();

        }

        public void SetInitData()
        {
            TempAnimData tempAnim;
            TempParticleData tempParticleData;
            TempSequnceData tempSequnceDat;

            TempAudioData tempAudioData;

            for (int i = 0; i < anim.Count; i++)
            {
                tempAnim = new TempAnimData();
                tempAnim.speed = anim[i].speed;

                tempAnimDatas.Add(tempAnim);
            }

            for (int i = 0; i < systems.Count; i++)
            {

                tempParticleData = new TempParticleData();
                tempParticleData.isPlay = systems[i].isPlaying;

                tempParticles.Add(tempParticleData);
            }

            for (int i = 0; i < sequnceImages.Count; i++)
            {
                tempSequnceDat = new TempSequnceData();

                tempSequnceDat.isPlay = sequnceImages[i].isPlay;

                tempSequnceData.Add(tempSequnceDat);
            }



            for (int i = 0; i < audioSources.Count; i++)
            {
                tempAudioData = new TempAudioData();

                tempAudioData.isPlay = audioSources[i].isPlaying;

                tempAudioDatas.Add(tempAudioData);
            }
        }

        /// <summary>
        /// update current State of Debug streaming  Assets
        /// </summary>
        public void UpdateData()
        {
            // Destroyed animators and particle systems are skipped, so their entries keep the last
            // saved value.
            for (int i = 0; i < anim.Count; i++)
            {
                if (anim[i] != null)
                    tempAnimDatas[i].speed = anim[i].speed;
            }

            for (int i = 0; i < systems.Count; i++)
            {

                if (systems[i] != null)
                    tempParticles[i].isPlay = systems[i].isPlaying;
            }
            for (int i = 0; i < sequnceImages.Count; i++)
            {
                tempSequnceData[i].isPlay = sequnceImages[i].isPlay;


            }

            for (int i = 0; i < audioSources.Count; i++)
            {
                tempAudioDatas[i].isPlay = audioSources[i].isPlaying;
            }
        }

        public void AddParticle(ParticleSystem p)
        {
            systems.Add(p);

            TempParticleData temp = new TempParticleData();
            temp.isPlay = p.isPlaying;

            tempParticles.Add(temp);
        }
        public void AddAnim(Animator a)
        {
            anim.Add(a);

            TempAnimData temp = new TempAnimData();
            temp.speed = a.speed;

            tempAnimDatas.Add(temp);
        }
        /// <summary>
        /// Animators are frozen by setting speed to 0 rather than by disabling them, so UnPause can
        /// resume them by restoring the saved speed.
        /// </summary>
        public void Pause()
        {
            foreach (var item in anim)
            {
                if (item != null)
                    item.speed = 0;
            }
            foreach (var item in systems)
            {
                if (item != null)
                    item.Pause();
            }

            foreach (var item in sequnceImages)
            {
                item.isPlay = false;
            }

            foreach (var item in audioSources)
            {
                item.Pause();
            }

        }
        public void UnPause()
        {
            for (int i = 0; i < anim.Count; i++)
            {
                if (anim[i] != null)
                    anim[i].speed = tempAnimDatas[i].speed;
            }

            // Only systems recorded as playing are restarted with Play; any other system stays as
            // Pause left it.
            for (int i = 0; i < systems.Count; i++)
            {
                if (tempParticles[i].isPlay && systems[i] != null)
                {
                    systems[i].Play();
                }

            }
            for (int i = 0; i < sequnceImages.Count; i++)
            {
                sequnceImages[i].isPlay = tempSequnceData[i].isPlay;
            }


            // UnPause is called only for sources that were playing at the snapshot; sources that
            // were not playing are left alone.
            for (int i = 0; i < audioSources.Count; i++)
            {
                if (tempAudioDatas[i].isPlay)
                    audioSources[i].UnPause();
            }
        }


        /// <summary>
        /// The Timer's running flag as it was at pause time, so Resume restores it rather than
        /// always restarting the timer.
        /// </summary>
        private bool timerStatus;


        private void Paused()
        {


            if (isPaused)
                return;

            // The snapshot must be taken before anything is frozen. Taken afterwards, it would
            // record speed 0 and not-playing, and UnPause would restore the frozen state.
            UpdateData();

            isPaused = true;

            DOTween.PauseAll();



            if (ListTools.instance)
            {
                ListTools.instance.PauseTools();
            }


            ListInstructionsManager.instance.PauseSound();

            // While quizFivePanel is active in the hierarchy, the global listener stays unpaused;
            // the individual AudioSources are still paused by Pause below.
            if (!UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
            {
                AudioListener.pause = true;

            }



            if (Timer.instance)
            {
                timerStatus = Timer.instance.timerIsRunning;

                Timer.instance.timerIsRunning = false;
            }

            Pause();

        }
        private void Resume()
        {
            if (!isPaused)
                return;

            isPaused = false;

            // Resume clears this flag, which Paused leaves untouched.
            MainLoacalPanel.instance.pause = false;



            // Unpaused unconditionally, whether or not Paused set it.
            AudioListener.pause = false;

            DOTween.PlayAll();



            if (ListTools.instance)
            {
                ListTools.instance.RePlay();
            }


            ListInstructionsManager.instance.PlaySound();


            if (Timer.instance)
            {
                Timer.instance.timerIsRunning = timerStatus;

            }

            UnPause();
        }
    }
}
