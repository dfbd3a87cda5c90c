// Stand-in for UnityEngine's Texture2D (a plain engine, no renderer): a named image placeholder.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }
}
