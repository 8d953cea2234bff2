/*
 * Utility helpers for random draws, time-based IDs and a reversible text encoding. Every random
 * value comes from RandomInt, which builds a new generator on each call. Probability checks
 * compare a roll against a single chance or against a running total over a table. RandomWeightHit
 * builds such a table from powers of each value in a range and passes it to the table overload.
 * EnCrypt XORs the text with key bytes and writes each byte as three decimal digits, and DeCrypt
 * undoes those steps in the opposite order.
 */
using System;
using System.Text;

public class CommonMethod
{
    private static readonly string xorKey = "XOR_KEY_PLACEHOLDER";

    public CommonMethod()
    {
    }

    public static int RandomInt(int min, int max)
    {
        // Each call seeds its generator from the hash code of a new Guid.
        Random random = new Random(Guid.NewGuid().GetHashCode());
        // Random.Next excludes its upper bound, so max + 1 lets max itself be returned;
        // RandomInt(1, 100) gives 1 through 100.
        return random.Next(min, max + 1);
    }

    public static bool RandomHit(float probability)
    {
        int roll = RandomInt(1, 100);
        // A probability of 0.25 hits on rolls 1 through 25, so 25 of 100 outcomes hit.
        return roll <= probability * 100f;
    }

    public static int RandomHit(float[] probabilities)
    {
        int roll = RandomInt(1, 10000);
        int cumulative = 0;
        for (int i = 0; i < probabilities.Length; i++)
        {
            // The bounds add up as the loop runs: with {0.2, 0.5}, rolls 1–2000 return 0 and rolls
            // 2001–7000 return 1, while higher rolls fall through to 0.
            if (roll <= probabilities[i] * 10000f + cumulative)
            {
                return i;
            }
            cumulative = (int)(cumulative + probabilities[i] * 10000f);
        }
        return 0;
    }

    public static int RandomWeightHit(int min, int max, int power = 1)
    {
        int total = 0;
        for (int value = min; value <= max; value++)
        {
            total += (int)Math.Pow(value, power);
        }

        float[] weights = new float[max - min + 1];
        for (int value = min; value <= max; value++)
        {
            // Weights are stored in reverse, so the result min gets the share of max: min 1, max
            // 3, power 1 gives a total of 6 and chances 3/6, 2/6 and 1/6 for 1, 2 and 3.
            weights[max - value] = (float)Math.Pow(value, power) / total;
        }

        int result = RandomHit(weights) + min;
        return result;
    }

    public static string GetID()
    {
        DateTime now = DateTime.Now;
        // The date and time fields are joined without padding or separators, followed by the hash
        // code of a new Guid.
        return now.Year.ToString() + now.Month.ToString() + now.Day.ToString()
            + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString()
            + now.Millisecond.ToString() + Guid.NewGuid().GetHashCode().ToString();
    }

    public static string EnCrypt(string text)
    {
        string scrambled = XOR(text);
        byte[] bytes = Encoding.Default.GetBytes(scrambled);
        StringBuilder result = new StringBuilder();
        foreach (byte b in bytes)
        {
            // Each byte becomes three zero-padded digits, so 7 becomes "007".
            result.Append(string.Format("{0:D3}", b));
        }
        return result.ToString();
    }

    public static string DeCrypt(string text)
    {
        // Input whose length is not a multiple of three gives an empty string.
        if (text.Length % 3 != 0)
        {
            return string.Empty;
        }

        int count = text.Length / 3;
        byte[] bytes = new byte[count];
        for (int i = 0; i < count; i++)
        {
            bytes[i] = Convert.ToByte(text.Substring(i * 3, 3));
        }

        string decoded = Encoding.Default.GetString(bytes);
        decoded = XOR(decoded);
        return decoded;
    }

    private static string XOR(string text)
    {
        byte[] keyBytes = Encoding.Unicode.GetBytes(xorKey);
        byte[] bytes = Encoding.Default.GetBytes(text);
        for (int i = 0; i < bytes.Length; i++)
        {
            // The key bytes repeat cyclically, and applying the same XOR a second time gives back
            // the first bytes.
            bytes[i] = (byte)(bytes[i] ^ keyBytes[i % keyBytes.Length]);
        }
        return Encoding.Default.GetString(bytes);
    }

    public static char[] NumberToSingleChar(float number)
    {
        return number.ToString().ToCharArray();
    }
}
