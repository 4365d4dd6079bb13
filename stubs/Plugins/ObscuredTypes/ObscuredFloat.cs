// Replacement for the anti-cheat plug-in's ObscuredFloat (CodeStage.AntiCheat.ObscuredTypes):
// a float whose bits are kept in memory XOR-ed with a random key, converting to and from float like the plain value.
using System;
using System.Runtime.InteropServices;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredFloat
    {
        private int key;
        private int hiddenBits;

        private ObscuredFloat(float value)
        {
            key = ObscuredKey.Next();
            hiddenBits = new FloatBits { Float = value }.Int ^ key;
        }

        private float Value
        {
            get { return new FloatBits { Int = hiddenBits ^ key }.Float; }
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.Value;
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        [StructLayout(LayoutKind.Explicit)]
        private struct FloatBits
        {
            [FieldOffset(0)] public float Float;
            [FieldOffset(0)] public int Int;
        }
    }
}
