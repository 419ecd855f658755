// Stand-in for Unity's video module (UnityEngine.Video: VideoPlayer, VideoClip). No pictures or sound are
// decoded: a player keeps its clip or url, prepares, plays, pauses and stops, and its time advances with the
// host's clock while it plays, stopping at the clip's end. The last source set (clip or url) is played; a url is
// never loaded here (no network, no decoder): a player playing a url never becomes prepared.
using System.Linq;
using StandIn;

namespace UnityEngine.Video
{
    /// <summary>A video asset; its length in seconds is given by whoever makes it (the scene, a test).</summary>
    public sealed class VideoClip : Object
    {
        public double length { get; set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler prepareCompleted;

        VideoClip videoClip;
        string videoUrl;
        double position;
        bool fromUrl, playing, preparing, prepared, awoken;

        static VideoPlayer()
        {
            Host.frameHooks.Add(AdvanceAll);
        }

        public VideoClip clip
        {
            get => videoClip;
            set { videoClip = value; fromUrl = false; Load(); }
        }
        public string url
        {
            get => videoUrl;
            set { videoUrl = value; fromUrl = true; Load(); }
        }
        public bool playOnAwake { get; set; } = true;
        public RenderTexture targetTexture { get; set; }
        public bool isPlaying => playing && prepared;
        /// <summary>Only a clip can be sought here: a url is never loaded.</summary>
        public bool canSetTime => playsClip;
        bool playsClip => !fromUrl && videoClip != null;
        public double length => prepared ? videoClip.length : 0;
        public double time
        {
            get => position;
            set => position = prepared ? Mathf.Clamp((float)value, 0f, (float)videoClip.length) : Mathf.Max(0f, (float)value);
        }

        public void Prepare()
        {
            if (!prepared) preparing = true;
        }
        public void Play()
        {
            Prepare();
            playing = true;
        }
        public void Pause() => playing = false;
        public void Stop()
        {
            playing = false;
            preparing = false;
            prepared = false;
            position = 0;
        }

        /// <summary>A new source: it starts from its beginning, prepared again if the player was playing.</summary>
        void Load()
        {
            position = 0;
            prepared = false;
            preparing = playing;
        }

        /// <summary>Each frame: a player comes alive (plays on awake), finishes preparing, or moves on in its clip.</summary>
        static void AdvanceAll()
        {
            foreach (VideoPlayer player in Scene.Find(typeof(VideoPlayer), false).Cast<VideoPlayer>())
            {
                if (!player.enabled) continue;
                if (!player.awoken)
                {
                    player.awoken = true;
                    if (player.playOnAwake) player.Play();
                }
                if (player.isPlaying) player.Advance(Time.unscaledDeltaTime);
                else if (player.preparing && player.playsClip)
                {
                    player.preparing = false;
                    player.prepared = true;
                    player.time = player.position;
                    player.prepareCompleted?.Invoke(player);
                }
            }
        }

        void Advance(float seconds)
        {
            position += seconds;
            if (position >= videoClip.length)
            {
                position = videoClip.length;
                playing = false;
            }
        }
    }
}
