// Stand-in for UnityEngine's 2D colliders (Physics2D module). Not Unity: no 2D physics is simulated;
// the collider only keeps whether it is enabled.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }
}
