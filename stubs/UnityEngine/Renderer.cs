// Stand-in for UnityEngine's Renderer (a plain engine, no renderer): holds its material and sorting settings.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        // Set once this renderer has a material of its own (a copy), so the shared one stays as it was.
        [System.NonSerialized] bool ownMaterial;

        // This renderer's own material: the first read makes a copy of the shared one.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = true;
            }
        }
    }
}
