// Stand-in for UnityEngine's Random (a plain engine, no renderer): one System.Random for the whole run.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // Restarts the sequence (tests use it for repeatable runs).
        public static int seed { set { rng = new System.Random(value); } }

        // 0 to 1, both ends included.
        public static float value { get { return rng.Next(0, 16777217) / 16777216f; } }

        // The maximum is excluded; max <= min gives min.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

        // Both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // A point in the ball of radius 1.
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (Vector3.Dot(p, p) <= 1f) return p;
                }
            }
        }
    }
}
