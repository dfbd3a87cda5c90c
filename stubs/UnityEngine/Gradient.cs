// Stand-in for UnityEngine's Gradient and its keys (a plain engine, no renderer): nothing evaluates it, so it keeps no keys.
namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;

        public GradientColorKey(Color col, float time) { color = col; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;

        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; }
    }

    public class Gradient
    {
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { }
    }
}
