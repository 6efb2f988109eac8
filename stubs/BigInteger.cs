// Replacement for the big-number class the scripts use (a Unity-era BigInteger with a (text, radix) constructor),
// handing on to System.Numerics.BigInteger. Only the members the scripts call.
using Numerics = System.Numerics;

public struct BigInteger
{
	readonly Numerics.BigInteger value;

	BigInteger(Numerics.BigInteger value) { this.value = value; }

	// Digits read one by one: an empty text is zero.
	public BigInteger(string value, int radix)
	{
		Numerics.BigInteger result = Numerics.BigInteger.Zero;
		bool negative = value.StartsWith("-");
		foreach (char digit in negative ? value.Substring(1) : value)
			result = result * radix + (digit - '0');
		this.value = negative ? -result : result;
	}

	public static implicit operator BigInteger(int value) { return new BigInteger(value); }

	public static implicit operator BigInteger(long value) { return new BigInteger(value); }

	public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.value + b.value); }

	public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.value - b.value); }

	public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.value * b.value); }

	public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.value / b.value); }

	public static bool operator <(BigInteger a, BigInteger b) { return a.value < b.value; }

	public static bool operator >(BigInteger a, BigInteger b) { return a.value > b.value; }

	public static bool operator <=(BigInteger a, BigInteger b) { return a.value <= b.value; }

	public static bool operator >=(BigInteger a, BigInteger b) { return a.value >= b.value; }

	public static bool operator ==(BigInteger a, BigInteger b) { return a.value == b.value; }

	public static bool operator !=(BigInteger a, BigInteger b) { return a.value != b.value; }

	public override bool Equals(object other) { return other is BigInteger b && b.value == value; }

	public override int GetHashCode() { return value.GetHashCode(); }

	public override string ToString() { return value.ToString(); }
}
