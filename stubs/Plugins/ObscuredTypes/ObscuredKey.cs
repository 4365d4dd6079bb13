// Replacement for the anti-cheat plug-in (CodeStage.AntiCheat.ObscuredTypes): the random keys the obscured values are XOR-ed with.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal static class ObscuredKey
    {
        private static readonly Random random = new Random();

        internal static int Next()
        {
            lock (random)
            {
                return random.Next(int.MinValue, int.MaxValue);
            }
        }
    }
}
