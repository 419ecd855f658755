namespace MicroScope
{
    // What the microscope's screen shows for a slide: a picture or a video.
    public enum MicroScreen
    {
        Image,
        Video
    }
}
