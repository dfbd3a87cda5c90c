// Stand-in for UnityEngine's Texture (a plain engine, no renderer): an image placeholder with a name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
