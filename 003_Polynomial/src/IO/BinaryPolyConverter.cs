/*
 * Packs arbitrary bytes into polynomials whose coefficients are bits, unpacks them again, and
 * writes a single such polynomial to a lowercase hex string and back. BytesToPoly splits the input
 * into blocks of floor((N-11)/8) bytes and writes each byte as 8 coefficients, most significant
 * bit first. It then pads with zeros and ends each polynomial with an 11-bit count of those zeros.
 * PolyToBytes reads that trailer from the tail to learn how many leading coefficients are data.
 * The hex pair works the same way with a 3-bit fill count in the last three bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polynomial.IO
{
    public static class BinaryPolyConverter
    {
        public static TruncatedPolynomial[] BytesToPoly(byte[] input, int N)
        {
            // The zero count is stored in 11 bits, so it can be at most 2047; it never exceeds
            // N-11, so N up to 2058 keeps it in range.
            if (N>2058) throw new ArgumentException("Duljina polinoma ne može biti veća od 2058!");

            // Whole bytes that fit after reserving 11 coefficients for the trailer; for example
            // N=107 gives floor(96/8)=12 bytes per polynomial, and 20 input bytes give
            // size=ceil(20/12)=2.
            int capacity = Convert.ToInt32(Math.Floor(Convert.ToDouble(N-11) /8));
            int size = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(input.Length) / capacity));

            TruncatedPolynomial[] output = new TruncatedPolynomial[size];

            string s = "";
            if (size == 1)
            {
                output[0] = new TruncatedPolynomial();
                output[0].n = N;

                for (int i = 0; i < input.Length; i++)
                {
                    s = ByteToOctetString(input[i]);

                    for (int j = 0; j < 8; j++)
                    {
                        output[0].poly.Add(
                            Convert.ToInt32(s.Substring(j,1)));
                    }
                }

                // Zeros needed so that data, padding and trailer add up to exactly N coefficients.
                int r = N - (input.Length * 8 + 11);
                for (int i = 0; i < r; i++)
                    output[0].poly.Add(0);
                
                s = Bit11IntToString(r);
                for (int i = 0; i < s.Length; i++)
                {
                    output[0].poly.Add(
                                Convert.ToInt32(s.Substring(i, 1)));
                }
            }
            else
            {
                // Every full block carries capacity*8 data bits, so all of them share one padding
                // count; for N=107 that is 107-(96+11)=0, and the trailer is eleven zeros.
                int r = N - (capacity * 8 + 11);

                for (int k = 0; k < size - 1; k++)
                {
                    output[k] = new TruncatedPolynomial();
                    output[k].n = N;

                    for (int i = 0; i < capacity; i++)
                    {
                        s = ByteToOctetString(input[k * capacity + i]);
                        for (int j = 0; j < 8; j++)
                        {
                            output[k].poly.Add(Convert.ToInt32(s.Substring(j,1)));
                        }
                    }

                    for (int i = 0; i < r; i++)
                        output[k].poly.Add(0);

                    s = Bit11IntToString(r);

                    for (int i = 0; i < s.Length; i++)
                        output[k].poly.Add(Convert.ToInt32(s.Substring(i, 1)));
                }

                output[output.Length - 1] = new TruncatedPolynomial();
                output[output.Length - 1].n = N;

                // The last block takes the bytes left after the full blocks; with 20 bytes and
                // capacity 12 that is bytes 12 to 19.
                for (int i = capacity * (size - 1); i < input.Length; i++)
                {
                    s = ByteToOctetString(input[i]);
                    for (int j = 0; j < 8; j++)
                    {
                        output[output.Length - 1].poly.Add(Convert.ToInt32(s.Substring(j,1)));
                    }
                }

                // Padding is counted from the coefficients already added: 8 bytes give 64, so
                // r=107-11-64=32 and the trailer encodes 32.
                r = N - 11 - output[output.Length-1].poly.Count;
                for (int i = 0; i < r; i++)
                    output[output.Length - 1].poly.Add(0);

                s = Bit11IntToString(r);
                for (int i = 0; i < s.Length; i++)
                    output[output.Length - 1].poly.Add(
                                Convert.ToInt32(s.Substring(i, 1)));
            }

            return output;

        }

        /// <summary>
        /// Builds the low 11 bits of input as '0'/'1' characters, most significant first, by
        /// prepending bit i on each pass; higher bits are dropped.
        /// </summary>
        private static string Bit11IntToString(int input)
        {
            string r = "";
            int n = input;
            for (int i = 0; i < 11; i++)
            {
                r = r.Insert(0, ((n >> i) & 1).ToString());
            }

            return r;
        }

        /// <summary>
        /// Same as Bit11IntToString but for 8 bits, so 5 becomes "00000101".
        /// </summary>
        private static string ByteToOctetString(byte input)
        {
            string r = "";
            int n = input;
            for (int i = 0; i < 8; i++)
            {
                r = r.Insert(0, ((n >> i) & 1).ToString());
            }

            return r;
        }

        /// <summary>
        /// Reverses BytesToPoly by joining the data bytes of the polynomials in array order, so
        /// they must come in the order BytesToPoly produced them.
        /// </summary>
        public static byte[] PolyToBytes(TruncatedPolynomial[] input)
        {
            List<byte> bytes = new List<byte>();

            for (int k = 0; k < input.Length; k++)
            {
                // pretvaranje zadnjih 11 elemenata u 11-bit integer
                int followingElements = 0;
                // The trailer is read backwards from the last coefficient with weights 1, 2, 4 and
                // so on, which matches the most-significant-first order that Bit11IntToString
                // wrote.
                int index = input[0].n - 1;
                for (int i = 0; i < 11; i++)
                {
                    followingElements += Convert.ToInt32(Math.Pow(2,i) * input[k].poly[index]);
                    index--;
                }

                // odredjivanje stvarnog broja bitova za prikaz (byte-align-ano)
                int numBits = (input[k].N-11) - followingElements;
                // Data bits start at coefficient 0; for N=107 and a trailer of 32, (107-11)-32=64
                // bits give 8 bytes, each rebuilt from 8 coefficients with the first weighted 128.
                index = 0;

                // pretvaranje ostalih elemenata u bajte i dohvat
                for (int i = 0; i < numBits / 8; i++)
                {
                    int a = 0;
                    for (int j = 7; j >= 0; j--)
                    {
                        a += Convert.ToInt32(Math.Pow(2, j) * input[k].poly[index]);
                        index++;
                    }

                    // generiranje zapisa u polje otrhuta
                    bytes.Add((byte)a);
                }
            }

            return bytes.ToArray();
        }

        /// <summary>
        /// Emits the coefficients as hex four at a time, then one final group holding the leftover
        /// coefficients, zero fill and a 3-bit fill count. Coefficients must be 0 or 1, because any
        /// other group makes BitStringToHexString throw.
        /// </summary>
        public static string PolyToHexString(TruncatedPolynomial input)
        {
            string output = "";
            // remainder is the fill that rounds N+3 up to whole bytes; N=107 gives ceil(110/8)=14,
            // and 14*8-3-107=2.
            int remainder = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(input.N+3) / 8));
            remainder = remainder * 8 - 3 - input.N;
            int numRemainingElements = 0;

            string bits = "";
            for (int i = 0; i < input.N / 4; i++)
            {
                bits = input.poly[i * 4].ToString()
                    + input.poly[i * 4 + 1].ToString()
                    + input.poly[i * 4 + 2].ToString()
                    + input.poly[i * 4 + 3];
                output += BitStringToHexString(bits);
            }

            // For N=107, 107%4=3 coefficients remain after 26 full nibbles; they are followed by 2
            // zeros and the fill count "010", which makes 8 bits, two more hex digits and 28 in
            // all.
            numRemainingElements = input.N % 4;
            bits = "";
            for (int i = input.N-numRemainingElements; i < input.n; i++)
            {
                bits += (input.poly[i]);
            }
            for (int i = 0; i < remainder; i++)
            {
                bits += "0";
            }
            // Substring(5) keeps the low 3 bits of the fill count, and remainder always lies
            // between 0 and 7.
            bits += ByteToOctetString((byte)remainder).Substring(5);

            for (int i = 0; i < bits.Length / 4; ++i)
            {
                output += BitStringToHexString(bits.Substring(i*4, 4));
            }


            return output;
        }

        /// <summary>
        /// Expands each hex digit to 4 bits, reads the last 3 bits as the fill count and keeps the
        /// bits before the fill as coefficients; for example 28 digits give 112 bits, and a fill of
        /// 2 leaves 107.
        /// </summary>
        public static TruncatedPolynomial HexStringToPoly(string hex)
        {
            string output = "";
            for (int i = 0; i < hex.Length; i++)
            {
                output += HexStringToBitString(hex.Substring(i, 1));
            }

            int fill = Convert.ToInt32(
                Math.Pow(2, 2) * Convert.ToInt32(output.Substring(output.Length - 3, 1))
                + 2 * Convert.ToInt32(output.Substring(output.Length - 2, 1))
                + Convert.ToInt32(output.Substring(output.Length - 1)));

            TruncatedPolynomial r = new TruncatedPolynomial();
            r.n = output.Length - 3 - fill;

            for (int i = 0; i < r.n; i++)
            {
                r.poly.Add(Convert.ToInt32(output.Substring(i,1)));
            }

            return r;
        }

        /// <summary>
        /// Only single lowercase digits are accepted; uppercase letters or longer strings throw.
        /// </summary>
        private static string HexStringToBitString(string input)
        {
            if (input == "0") return "0000";
            else if (input == "1") return "0001";
            else if (input == "2") return "0010";
            else if (input == "3") return "0011";
            else if (input == "4") return "0100";
            else if (input == "5") return "0101";
            else if (input == "6") return "0110";
            else if (input == "7") return "0111";
            else if (input == "8") return "1000";
            else if (input == "9") return "1001";
            else if (input == "a") return "1010";
            else if (input == "b") return "1011";
            else if (input == "c") return "1100";
            else if (input == "d") return "1101";
            else if (input == "e") return "1110";
            else if (input == "f") return "1111";
            else throw new ArgumentException("Ulazni string nije jedna hex znamenka!");
        }

        /// <summary>
        /// Input must be exactly four '0'/'1' characters; anything else throws.
        /// </summary>
        private static string BitStringToHexString(string input)
        {
            if (input == "0000") return "0";
            else if (input == "0001") return "1";
            else if (input == "0010") return "2";
            else if (input == "0011") return "3";
            else if (input == "0100") return "4";
            else if (input == "0101") return "5";
            else if (input == "0110") return "6";
            else if (input == "0111") return "7";
            else if (input == "1000") return "8";
            else if (input == "1001") return "9";
            else if (input == "1010") return "a";
            else if (input == "1011") return "b";
            else if (input == "1100") return "c";
            else if (input == "1101") return "d";
            else if (input == "1110") return "e";
            else if (input == "1111") return "f";
            else throw new ArgumentException("Ulazni niz nije binarni niz duljine 4 bita!");
        }
    }
}
