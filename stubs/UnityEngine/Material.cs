// Stand-in for UnityEngine's Material (a plain engine, no renderer): holds its texture, colour and render queue.
namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue = 2000;

        public Material() { name = "New Material"; }

        public Material(string name) { this.name = name; }

        // A copy of the other material's settings.
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            renderQueue = source.renderQueue;
        }
    }
}
