/*
 * Turns a BigInteger into display text. Six digits or fewer stay as they are; longer values become
 * three significant digits, then e and the exponent.
 */
using System.Numerics;

public class DamageText
{
    // 1,000,000未満はそのまま、それ以上は有効数字3桁と10の累乗で表示 (1234567 → "1.23e6")
    public static string DamageTextChanger(BigInteger value)
    {
        string digits = value.ToString();
        string sign = string.Empty;

        if (value < 0)
        {
            sign = "-";
            digits = digits.Substring(1);
        }

        if (digits.Length <= 6)
        {
            return value.ToString();
        }

        // The digits are cut, not rounded: 1999999 gives 1.99e6.
        return sign + digits.Substring(0, 1) + "." + digits.Substring(1, 2) + "e" + (digits.Length - 1);
    }
}
