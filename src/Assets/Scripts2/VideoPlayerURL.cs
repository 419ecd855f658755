/*
 * Awake points the VideoPlayer on this GameObject at videoUrl, and Start wires the play button to
 * start playback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoPlayerURL : MonoBehaviour
{
    public string videoUrl;
    VideoPlayer videoPlayer;

    public Button play;

    void Start()
    {
        play.onClick.AddListener(PlayVideo);
    }

    void Awake()
    {
        videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.url = videoUrl;

    }
    public void PlayVideo()
    {
        videoPlayer.Play();
    }
}
