// Stand-in for UnityEngine's Sprite (a plain engine, no renderer): a named image placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
