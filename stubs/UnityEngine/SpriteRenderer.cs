// Stand-in for UnityEngine's SpriteRenderer (a plain engine, no renderer): holds its sprite and tint.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
