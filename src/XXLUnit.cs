/*
 * Represents large amounts as strings made of a number, a space and a unit letter. A counts ones,
 * and each later letter is a thousand times the one before. The class converts between these
 * strings and BigInteger. XXLAdd, XXLSub and IsAffordable work on two such strings directly: they
 * compare unit letters by character code, parse the leading number as a float, and combine numbers
 * only when the letters are equal or adjacent. NumberToXXL and XXLToNumber cover letters A through
 * N.
 */
using UnityEngine;
using System;
using System.Globalization;

public class XXLUnit
{
    // x A + y A / z B + u B = ?
    // = (x + y) A / z B + u B
    // = (x + y) A / (z + u) B
    // 게첸 => string
    // 줄때 => BigInteger

    public static string XXLAdd(string numberA, string numberB)
    {
        // Adds two amounts and returns the sum in the same string form. The branch is chosen by
        // how many letters apart the operands are.
        String result = String.Empty;

        // The unit letter must be the last character, so inputs may not end in a space, and an
        // empty string throws here.
        char charA = numberA[numberA.Length - 1];
        char charB = numberB[numberB.Length - 1];

        // This is positive when numberA has the higher letter. When the letters are two or more
        // apart, the smaller operand is treated as negligible and the larger string is returned as
        // is. For numbers under 1000, the smaller operand is then below a thousandth of the
        // larger.
        int valueDifferent = charA - charB;

        // Empty entries are dropped, so extra spaces before the letter are tolerated.
        // InvariantCulture expects a dot as the decimal separator on any device locale.
        float valueA = float.Parse(numberA.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);
        float valueB = float.Parse(numberB.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);

        float temp = 0.0f;

        if (valueDifferent == 0)
        {
            //알파벳이 같음
            temp = valueA + valueB;
            // Two numbers under 1000 sum to under 2000, so one division and one letter step
            // suffice. For example, 500.0 B plus 700.0 B gives 1200, which becomes 1.2 with the
            // letter moved to C.
            if (temp >= 1000f)
            {
                //다음 알파벳
                temp /= 1000f;
                charA++;
            }
            // ###.0 rounds to one decimal and prints no digit before the point for values under 1,
            // so 0.5 appears as .5.
            result = String.Format(CultureInfo.InvariantCulture, "{0:###.0} {1}", temp, charA);
        }
        else if (valueDifferent < 0)
        {
            //A < B
            if (Mathf.Abs(valueDifferent) >= 2f)
            {
                //근사치
                result = numberB;
            }
            else
            {
                // numberA is one letter below numberB, so numberB is scaled into numberA's unit.
                // For example, 500 B plus 1.5 C gives 500 + 1500 = 2000.
                temp = valueA + valueB * 1000f;
                // The whole part is temp / 1000 and the decimal is the hundreds digit of the
                // remainder, both floored, so the result is truncated rather than rounded and
                // keeps numberB's letter. For example, 2000 prints as 2.0 C and 2345 as 2.3 C.
                result = string.Format("{0:0}.{1:0} {2}", Mathf.Floor(temp / 1000f), Mathf.Floor((temp % 1000) / 100), charB);
            }
        }
        else if (valueDifferent > 0)
        {
            //A > B
            if (Mathf.Abs(valueDifferent) >= 2f)
            {
                //근사치
                result = numberA;
            }
            else
            {
                // This is the mirror case, with numberA one letter above. For example, 1.5 C plus
                // 500 B gives 1500 + 500 = 2000, printed as 2.0 C.
                temp = valueB + valueA * 1000f;
                result = string.Format("{0:0}.{1:0} {2}", Mathf.Floor(temp / 1000f), Mathf.Floor((temp % 1000) / 100), charA);
            }
        }
        return result;
    }

    /// <summary>
    /// Subtracts numberB from numberA in string form. It returns the literal Not Affordable when
    /// numberB has the higher letter, and numberA unchanged when numberA is two or more letters
    /// higher.
    /// </summary>
    public static string XXLSub(string numberA, string numberB)
    {
        String result = String.Empty;

        char charA = numberA[numberA.Length - 1];
        char charB = numberB[numberB.Length - 1];

        int valueDifferent = charA - charB;

        float valueA = float.Parse(numberA.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);
        float valueB = float.Parse(numberB.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);

        float temp = 0.0f;

        if (valueDifferent == 0)
        {
            //알파벳이 같음
            temp = valueA - valueB;
            // Same letter: the plain difference is formatted with no letter change. For example,
            // 2.0 B minus 5.0 B gives -3.0 B, and 1.0 B minus 0.5 B gives .5 B.
            result = String.Format(CultureInfo.InvariantCulture, "{0:###.0} {1}", temp, charA);
        }
        else if (valueDifferent < 0)
        {
            //불가능
            result = "Not Affordable";
        }
        else if (valueDifferent > 0)
        {
            //A > B
            if (Mathf.Abs(valueDifferent) >= 2f)
            {
                //근사치
                result = numberA;
            }
            else
            {
                // With numberA one letter higher, numberA is scaled into numberB's unit before
                // subtracting. For example, 2.0 C minus 500 B gives 2000 - 500 = 1500.
                temp = valueA * 1000f - valueB;
                // The result keeps numberA's letter with a truncated decimal. For example, 1500
                // prints as 1.5 C, and a difference of 800 prints as 0.8 C.
                result = string.Format("{0:0}.{1:0} {2}", Mathf.Floor(temp / 1000f), Mathf.Floor((temp % 1000) / 100), charA);
            }
        }
        return result;
    }

    /// <summary>
    /// Decides by unit letter first and number second. A higher balance letter always suffices and
    /// a lower one never does, whatever the numbers, so 1.0 C covers 999 B.
    /// </summary>
    public static bool IsAffordable(string currentBalance, string cost)
    {
        char charA = currentBalance[currentBalance.Length - 1];
        char charB = cost[cost.Length - 1];

        int valueDifferent = charA - charB;

        // Both numbers are parsed before the letters are compared, so a malformed number throws
        // even when the letters alone would decide.
        float valueA = float.Parse(currentBalance.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);
        float valueB = float.Parse(cost.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);

        if (valueDifferent < 0)
        {
            //불가능
            return false;
        }
        else if (valueDifferent > 0)
        {
            //가능
            return true;
        }
        else
        {
            // 숫자 크기 비교
            if (valueA - valueB >= 0)
            {
                // Equal amounts count as affordable, so 5.0 B covers 5.0 B.
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Formats a BigInteger by its decimal digit count. Up to three digits print whole with A, and
    /// each further group of three digits moves one letter on. The output shows the leading one to
    /// three digits, a point and the next digit, truncated.
    /// </summary>
    public static string NumberToXXL(BigInteger biNumber)
    {
        string result = String.Empty;
        string numberString = biNumber.ToString();
        // The length selects the case. Lengths above 42 match no case, and the method then returns
        // String.Empty.
        int length = numberString.Length;
        switch (length)
        {
            /*
    A : 10^0
    B : 10^3
    C : 10^6
    D : 10^9
             */
            case 1:
            // One to three digits are shown whole, for example 999 A.
            case 2:
            case 3:
                result = string.Format("{0} A", numberString); //시작값 Special이 999 근처이므로
                break;
            case 4:
                // 1234 has four digits, so it prints 1.2 B. Later digits are dropped, so 1299 also
                // prints 1.2 B.
                result = string.Format("{0}.{1} B", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 5:
                result = string.Format("{0}.{1} B", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 6:
                result = string.Format("{0}.{1} B", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 7:
                // Seven digits start letter C, so 1234567 prints 1.2 C.
                result = string.Format("{0}.{1} C", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 8:
                result = string.Format("{0}.{1} C", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 9:
                result = string.Format("{0}.{1} C", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 10:
                result = string.Format("{0}.{1} D", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 11:
                result = string.Format("{0}.{1} D", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 12:
                result = string.Format("{0}.{1} D", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 13:
                result = string.Format("{0}.{1} E", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 14:
                result = string.Format("{0}.{1} E", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 15:
                result = string.Format("{0}.{1} E", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 16:
                result = string.Format("{0}.{1} F", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 17:
                result = string.Format("{0}.{1} F", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 18:
                result = string.Format("{0}.{1} F", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 19:
                result = string.Format("{0}.{1} G", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 20:
                result = string.Format("{0}.{1} G", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 21:
                result = string.Format("{0}.{1} G", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 22:
                result = string.Format("{0}.{1} H", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 23:
                result = string.Format("{0}.{1} H", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 24:
                result = string.Format("{0}.{1} H", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 25:
                result = string.Format("{0}.{1} I", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 26:
                result = string.Format("{0}.{1} I", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 27:
                result = string.Format("{0}.{1} I", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 28:
                result = string.Format("{0}.{1} J", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 29:
                result = string.Format("{0}.{1} J", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 30:
                result = string.Format("{0}.{1} J", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 31:
                result = string.Format("{0}.{1} K", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 32:
                result = string.Format("{0}.{1} K", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 33:
                result = string.Format("{0}.{1} K", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 34:
                result = string.Format("{0}.{1} L", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 35:
                result = string.Format("{0}.{1} L", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 36:
                result = string.Format("{0}.{1} L", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 37:
                result = string.Format("{0}.{1} M", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 38:
                result = string.Format("{0}.{1} M", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 39:
                result = string.Format("{0}.{1} M", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
            case 40:
                result = string.Format("{0}.{1} N", numberString.Substring(0, 1), numberString.Substring(1, 1));
                break;
            case 41:
                result = string.Format("{0}.{1} N", numberString.Substring(0, 2), numberString.Substring(2, 1));
                break;
            case 42:
                result = string.Format("{0}.{1} N", numberString.Substring(0, 3), numberString.Substring(3, 1));
                break;
        }
        return result;
    }

    /// <summary>
    /// Turns a string of number, space and letter A to N back into a BigInteger, scaling the number
    /// by a thousand for each letter after A.
    /// </summary>
    public static BigInteger XXLToNumber(string xxl)
    {
        char magnitudeChar = xxl[xxl.Length - 1];
        // Empty entries are kept here, so the number must be the very first text, with no leading
        // space.
        string magnitudeNumber = xxl.Split(' ')[0];
        // The number is held as a float, which keeps only about seven significant digits; any
        // beyond that are lost before the zeros are appended.
        float magnitudeFloat = 0.0f;

        string resultString = string.Empty;
        // A letter outside A to N matches no case, so resultString is still empty when it reaches
        // the BigInteger constructor.
        switch (magnitudeChar)
        {
            case 'A':
                // The all-# format rounds to a whole number with no separators, so 12.6 A gives
                // 13.
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture);
                resultString = string.Format("{0:##############################################}", magnitudeFloat);
                break;
            case 'B':
                // From B on, the number is multiplied by 1000 first, so up to three decimals
                // survive the rounding: 1.25 B gives 1250.
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat);
                break;
            case 'C':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                // C appends three zeros to the times-1000 value, so 1.5 C becomes 1500 followed by
                // 000, which is 1500000. Each later letter appends three more zeros.
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000";
                break;
            case 'D':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000";
                break;
            case 'E':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000";
                break;
            case 'F':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000";
                break;
            case 'G':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000";
                break;
            case 'H':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000";
                break;
            case 'I':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000";
                break;
            case 'J':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000000";
                break;
            case 'K':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000000000";
                break;
            case 'L':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000000000000";
                break;
            case 'M':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000000000000000";
                break;
            case 'N':
                magnitudeFloat = float.Parse(magnitudeNumber, CultureInfo.InvariantCulture) * 1000.0f;
                resultString = string.Format("{0:##############################################}", magnitudeFloat) + "000000000000000000000000000000000000";
                break;
        }

        BigInteger result = new BigInteger(resultString, 10);
        return result;
    }
}
