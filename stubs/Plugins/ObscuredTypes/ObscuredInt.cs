// Replacement for the anti-cheat plug-in's ObscuredInt (CodeStage.AntiCheat.ObscuredTypes):
// an int kept in memory XOR-ed with a random key, converting to and from int like the plain value.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt
    {
        private int key;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            key = ObscuredKey.Next();
            hiddenValue = value ^ key;
        }

        private int Value
        {
            get { return hiddenValue ^ key; }
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.Value;
        }

        public static ObscuredInt operator ++(ObscuredInt value)
        {
            return new ObscuredInt(value.Value + 1);
        }

        public static ObscuredInt operator --(ObscuredInt value)
        {
            return new ObscuredInt(value.Value - 1);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
