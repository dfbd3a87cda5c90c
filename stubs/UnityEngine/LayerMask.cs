// Stand-in for UnityEngine's LayerMask (a plain engine, no renderer): a bit mask of layers; each new layer name gets its own number from 8 to 31.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int bits) { LayerMask m; m.value = bits; return m; }

        // The same name always gives the same number; -1 once all 24 user layers are taken.
        public static int NameToLayer(string layerName)
        {
            lock (layers)
            {
                int n;
                if (layers.TryGetValue(layerName, out n)) return n;
                if (layers.Count >= 24) return -1;
                n = 8 + layers.Count;
                layers[layerName] = n;
                return n;
            }
        }
    }
}
