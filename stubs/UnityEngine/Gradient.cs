// Stand-in for UnityEngine's Gradient and its keys (a plain engine, no renderer): nothing evaluates it, so it keeps no keys.
namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
    }

    public struct GradientAlphaKey
    {
        public float alpha;
    }

    public class Gradient
    {
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { }
    }
}
