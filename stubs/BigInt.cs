// Stand-in for the Swensen.BigInt big integer library, handing on to System.Numerics.BigInteger.
using System.Numerics;

namespace Swensen
{
    public struct BigInt : System.IComparable<BigInt>
    {
        readonly BigInteger value;

        BigInt(BigInteger value) { this.value = value; }

        public static BigInt Parse(string s) { return new BigInt(BigInteger.Parse(s)); }

        public override string ToString() { return value.ToString(); }
        public override bool Equals(object obj) { return obj is BigInt other && other.value == value; }
        public override int GetHashCode() { return value.GetHashCode(); }
        public int CompareTo(BigInt other) { return value.CompareTo(other.value); }

        public static implicit operator BigInt(int i) { return new BigInt(i); }
        public static implicit operator BigInt(long i) { return new BigInt(i); }
        public static explicit operator int(BigInt b) { return (int)b.value; }

        public static BigInt operator +(BigInt a, BigInt b) { return new BigInt(a.value + b.value); }
        public static BigInt operator -(BigInt a, BigInt b) { return new BigInt(a.value - b.value); }
        public static BigInt operator *(BigInt a, BigInt b) { return new BigInt(a.value * b.value); }
        public static BigInt operator /(BigInt a, BigInt b) { return new BigInt(a.value / b.value); }
        public static bool operator <(BigInt a, BigInt b) { return a.value < b.value; }
        public static bool operator >(BigInt a, BigInt b) { return a.value > b.value; }
        public static bool operator <=(BigInt a, BigInt b) { return a.value <= b.value; }
        public static bool operator >=(BigInt a, BigInt b) { return a.value >= b.value; }
        public static bool operator ==(BigInt a, BigInt b) { return a.value == b.value; }
        public static bool operator !=(BigInt a, BigInt b) { return a.value != b.value; }
    }
}
