/*
 * Declares an empty class with no fields or methods.
 */
namespace ElbeNia.Editor
{
    public class KeyUtils
    {
    }
}
