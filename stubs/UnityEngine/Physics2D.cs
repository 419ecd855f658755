// Stand-in for UnityEngine's 2D collider (only BoxCollider2D is used by src): a component that can be enabled
// or disabled. Not Unity: there is no 2D physics here.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
    }
}
