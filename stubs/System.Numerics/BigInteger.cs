// Stand-in for the BigInteger that the game's files use (built from a string, as new BigInteger("0")).
// Every operation is handed to the framework's BigInteger, which is referenced under the alias bcl.
extern alias bcl;

namespace System.Numerics
{
    public struct BigInteger : IComparable<BigInteger>, IEquatable<BigInteger>
    {
        readonly bcl::System.Numerics.BigInteger value;

        BigInteger(bcl::System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// This stub parses text with the framework's BigInteger.Parse, so text that is not an
        /// integer throws FormatException. The framework's own BigInteger has no constructor that
        /// takes a string.
        /// </summary>
        public BigInteger(string text)
        {
            value = bcl::System.Numerics.BigInteger.Parse(text);
        }

        public BigInteger(int number)
        {
            value = number;
        }

        public static implicit operator BigInteger(int number) { return new BigInteger(number); }
        public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.value + b.value); }
        public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.value - b.value); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.value * b.value); }
        public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.value / b.value); }
        public static BigInteger operator -(BigInteger a) { return new BigInteger(-a.value); }
        public static bool operator <(BigInteger a, BigInteger b) { return a.value < b.value; }
        public static bool operator >(BigInteger a, BigInteger b) { return a.value > b.value; }
        public static bool operator <=(BigInteger a, BigInteger b) { return a.value <= b.value; }
        public static bool operator >=(BigInteger a, BigInteger b) { return a.value >= b.value; }
        public static bool operator ==(BigInteger a, BigInteger b) { return a.value == b.value; }
        public static bool operator !=(BigInteger a, BigInteger b) { return a.value != b.value; }

        public int CompareTo(BigInteger other) { return value.CompareTo(other.value); }
        public bool Equals(BigInteger other) { return value == other.value; }
        public override bool Equals(object obj) { return obj is BigInteger && Equals((BigInteger)obj); }
        public override int GetHashCode() { return value.GetHashCode(); }
        public override string ToString() { return value.ToString(); }
    }
}
