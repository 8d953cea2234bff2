/*
 * Supplies static helpers for random numbers and for a reversible string cipher. RandomInt seeds a
 * fresh Random on every call, and RandomHit builds on it to test one probability or to pick an
 * index from a list of probabilities. RandomWeightHit turns a power-weighted integer range into
 * such a list. The cipher XORs text bytes with key bytes, then EnCrypt writes each byte as three
 * decimal digits and DeCrypt parses them back before the same XOR. GameCtrol2 picks EnCrypt or
 * DeCrypt by a type byte, or encrypts twice in place with a time-based key.
 */
using System;
using System.Text;
namespace CommonDll
{
    /// <summary>
    /// 常用算法方法库
    /// 包括随机方法、加密算法等
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// 生成指定区间随机整数(可以规避随机数重复问题)
        /// </summary>
        /// <param name="loNum"></param>
        /// <param name="upNum"></param>
        /// <returns></returns>
        public static int RandomInt(int loNum, int upNum)
        {
            // Seeding from a GUID hash gives each call its own seed, so rapid successive calls do
            // not repeat values.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            // Next returns a value from loNum up to, but excluding, upNum.
            return random.Next(loNum, upNum);
        }
        /// <summary>
        /// 随机概率
        /// </summary>
        /// <param name="probabilityUp"></param>
        /// <returns></returns>
        public static bool RandomHit(float probabilityUp)
        {
            int multiple = 1000000;
            // The hit test compares temp with probabilityUp scaled by the same multiple, so 0.25
            // gives a threshold of 250000.
            int temp = RandomInt(1, multiple);
            if (temp <= probabilityUp * multiple)
                return true;
            return false;
        }

        /// <summary>
        /// 随机对应概率   需要传入64位
        /// </summary>
        /// <param name="probability"></param>
        /// <returns></returns>
        public static int RandomHit(double[] probability)
        {
            int multiple = 1000000;
            int temp = RandomInt(1, multiple);

            // temp_temp holds the scaled sum of earlier entries, so each entry owns the next slice
            // of the range.
            int temp_temp = 0;

            for (int i = 0; i < probability.Length; i++)
            {
                // With {0.2, 0.5, 0.3} and temp 600000, entry 0 fails at 200000 and entry 1 passes
                // at 700000, returning 1.
                if (temp <= probability[i] * multiple + temp_temp)
                    return i;

                // The running total is truncated to int after each addition.
                temp_temp = (int)(temp_temp + probability[i] * multiple);
            }

            // Reached when temp lies beyond every slice, for example when the probabilities sum to
            // less than 1.
            return 0;
        }
        /// <summary>
        /// 一定权重下，产生一个随机数。适用于根据某种权重计算出的趋势值
        /// </summary>
        /// <param name="start">首值</param>
        /// <param name="end">尾值</param>
        /// <param name="cacl">权重值</param>
        /// <returns>趋势值</returns>
        public static int RandomWeightHit( int start, int end, float cacl = 1 )
        {
            //首先获取这次计算的总值
            long sum = 0;
            for ( int i = start ; i <= end ; i++ )
            {
                // Each value i weighs i raised to cacl, truncated to long when added; start 1, end
                // 3, cacl 1 gives sum 6.
                sum += (long)Math.Pow( i, cacl );
            }

            //然后计算一个数组
            double[] probability = new double[end - start + 1];
            for ( int i = start ; i <= end ; i++ )
            {
                // Weights are stored at index end - i, so that example yields {3/6, 2/6, 1/6}.
                probability[ end - i ] = Math.Pow( i, cacl ) / sum;
            }

            //计算权重之后随机
            int result = RandomHit( probability ) + start;

            // Adding start maps index k to start + k, so the weight computed for i selects start +
            // end - i.
            return result;
        }

        /// <summary>
        /// 异或加密（内部调用，请使用GameCtrol2）
        /// </summary>
        /// <param name="strIn"></param>
        /// <param name="str2Xor"></param>
        /// <returns></returns>
        private static string XOR(string strIn, string str2Xor)
        {
            // The key is taken as UTF-16 bytes and the text as default-encoding bytes; key bytes
            // repeat cyclically.
            byte[] strArray = System.Text.Encoding.Unicode.GetBytes(str2Xor);
            byte[] strBytes = System.Text.Encoding.Default.GetBytes(strIn);
            for (int n = 0, i = 0; n < strBytes.Length; n++, i++)
            {
                strBytes[n] = (byte)(strBytes[n] ^ strArray[i % strArray.Length]);
            }
            // XOR with the same key undoes itself, which DeCrypt relies on.
            return System.Text.Encoding.Default.GetString(strBytes);
        }
        /// <summary>
        /// 加密算法（内部调用，请使用GameCtrol2）
        /// </summary>
        /// <param name="NeedEnCrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string EnCrypt(string NeedEnCrypt, string key)
        {
            String AfterXor = XOR(NeedEnCrypt, key);
            byte[] BytesAfterXor = System.Text.Encoding.Default.GetBytes(AfterXor);

            string RltStr = string.Empty;
            foreach (byte n in BytesAfterXor)
            {
                // Each byte becomes exactly three digits, 7 becoming "007", which DeCrypt's length
                // check depends on.
                RltStr += string.Format("{0:D3}", n);
            }
            return RltStr;
        }
        /// <summary>
        /// 解密算法
        /// </summary>
        /// <param name="NeedDeCrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string DeCrypt(string NeedDeCrypt, string key)
        {
            // A length not divisible by three cannot be split into byte triplets, so an empty
            // string is returned.
            if (NeedDeCrypt.Length % 3 != 0)
            {
                return string.Empty;
            }

            int i = 0;
            int BytesLength = NeedDeCrypt.Length / 3;
            byte[] BytesNeedDeCrpt = new byte[BytesLength];
            for (; i < BytesLength; i++)
            {
                // Convert.ToByte throws on a triplet that is not a number from 0 to 255.
                BytesNeedDeCrpt[i] = Convert.ToByte(NeedDeCrypt.Substring(i * 3, 3));
            }

            String OriginStr;
            OriginStr = System.Text.Encoding.Default.GetString(BytesNeedDeCrpt);

            OriginStr = XOR(OriginStr, key);
            return OriginStr;
        }

        /// <summary>
        /// 游戏数据加密
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ctrolStr"></param>
        /// <param name="HashCode"></param>
        /// <returns></returns>
        public static string GameCtrol2(byte type, string ctrolStr, string HashCode)
        {
            //加密
            if (type == 0)
            {
                return EnCrypt(ctrolStr, HashCode);
            }
            //解密
            else if (type == 1)
            {
                return DeCrypt(ctrolStr, HashCode);
            }

            // Any type other than 0 or 1 returns the input unchanged.
            return ctrolStr;
        }
        public static string GameCtrol2(ref string needCtrol )
        {
            // The key ends with the current second, 0 to 59, and is returned because decryption
            // needs it.
            string key = "torlalio" + DateTime.Now.Second;
            // The digit string from the first pass becomes the input of the second.
            needCtrol = EnCrypt( EnCrypt( needCtrol, key ), key );
            return key;
        }
        /// <summary>
        /// 方法名：MD5Code
        /// 说  明：原样返回传入的字符串
        /// 参数一：原字符串
        /// </summary>
        /// <returns></returns>
        public static string MD5Code( string str )
        {
            return str;
        }
    }
}
