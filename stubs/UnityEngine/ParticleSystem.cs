// Stand-in for UnityEngine's ParticleSystem (a plain engine, no renderer): Play does nothing visible.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Play() { }
    }
}
