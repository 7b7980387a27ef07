/*
 * Converts byte arrays into polynomials with coefficients in {-1, 0, 1} and back, and converts
 * polynomials into a hex string and back. BytesToPoly turns each run of three bits into two trits.
 * It records a padding count in coefficient 0 and the number of unused coefficients in the last
 * seven, and PolyToBytes reads those same markers to undo the packing. PolyToHexString packs each
 * five trits into one octet written as two hex digits; its final two trits count the zero trits
 * appended, which HexStringToPoly uses to recover the coefficient count. Throughout, the base-3
 * digit 2 is stored as the trit -1.
 */
using System;

namespace Polynomial.IO
{
    //konkretne pretvorbe 
    public static class TernaryPolyConverter
    {
        //pretvorba byte array --> poly array
        public static TruncatedPolynomial[] BytesToPoly(byte[] input,int N)
        {
            // Each polynomial reserves 8 coefficients for markers, leaving N-8 for data at 2 trits
            // per 3 bits, so (N-8)*3/16 bytes fit; for N = 107 that is 297/16 = 18 bytes, i.e. 144
            // bits held as 96 trits.
            int bytesInPoly = (N - 8)*3/16; //8 bitova za tri ternarne znamenke, onda * mo;ilac jer svaki byte treba biti višekratnik od 8
            

            // Rounded up so that a shorter final chunk still gets its own polynomial; an empty
            // input yields an empty array.
            int numPoly = Convert.ToInt32(Math.Ceiling((decimal)input.Length / (decimal)bytesInPoly));

            TruncatedPolynomial[] ret = new TruncatedPolynomial[numPoly];




            //spremaju se u bit string
            string bitString = "";
            for (int i = 0; i < input.Length; i++)
                bitString += ByteToOctetString(input[i]);


            for (int i = 0; i < numPoly; i++)
            {
                string partString;
                
                // Every chunk but the last is exactly bytesInPoly bytes; the last takes whatever
                // bits remain.
                if (i < numPoly - 1)
                    partString = bitString.Substring(i * bytesInPoly*8, bytesInPoly*8);
                else
                    partString = bitString.Substring(i * bytesInPoly*8);

                //dodajemo nule na početak partStringa da mu duljina bude višekratnik od 3
                int numZeroes = partString.Length % 3;
                // The 3-bit groups need a length that is a multiple of 3; for 40 bits, 40 % 3 = 1,
                // so 2 zeros are prefixed, and PolyToBytes strips that many bits from the front.
                if (numZeroes != 0)
                    numZeroes = 3 - numZeroes;
                int j;
                for (j = 0; j < numZeroes ; j++)
                    partString = partString.Insert(0, "0");

                //u polinomu će biti 1 + parts + ostatak + 7 trit znamenki
                // 1 trit za broj dodanih nula
                // parts trita za pretvorbe trojki bitova
                // 7 trita za broj N-8-parts
                string tritString;
                int starting;

                ret[i] = new TruncatedPolynomial(N);
                // The zero count 0, 1 or 2 goes in coefficient 0, with 2 written as the trit -1 so
                // that coefficients stay in {-1, 0, 1}.
                if (numZeroes == 2)
                    numZeroes = -1;
                ret[i].SetValue(numZeroes, 0);
            
                // parts first counts data trits (two per 3 bits) so that freeCoefs, the unused
                // coefficients between the data and the 7-trit tail, can be computed; halving it
                // then gives the number of 3-bit groups. For N = 107 and 144 bits: 96 trits,
                // freeCoefs = 107-8-96 = 3, and 48 groups.
                int parts = 2*partString.Length / 3;
                starting = 1;
                int freeCoefs = N - 8 - parts;
                parts /= 2;
                // Data trits fill indices 1 up to 2*groups in order, each 3-bit group becoming one
                // pair.
                for (j = 0; j < parts ; j ++)
                {
                    string[] words;
                    tritString = BitStringToTernaryString(partString.Substring(j*3, 3));
                    words = tritString.Split(' ');

                    ret[i].SetValue(Convert.ToInt32(words[0]), starting);
                    ret[i].SetValue(Convert.ToInt32(words[1]), starting+1);

                    starting += 2;

                }
                // freeCoefs goes into the last 7 coefficients, with its most significant digit at
                // N-7 and least at N-1; IntegerToTrinary throws once it reaches 2187 = 3^7.
                starting = N - 1;
                tritString = IntegerToTrinary(freeCoefs);
                string[] nums = tritString.Split(' ');

                for (j = 6; j >= 0; j--)
                {
                    ret[i].SetValue(Convert.ToInt32(nums[j]), starting);
                    starting--; //najniža ternarna znamenka ide na kraj poly
                }


            }


            return ret;
        }
        //reversa funkcije iznad
        public static byte[] PolyToBytes(TruncatedPolynomial[] input)
        {
            string outputBetween = "";
            for (int i = 0; i < input.Length; i++)
            {
                int freeCoefs = 0;
                // Reads the 7-trit tail back with the least significant digit at N-1; adding 3
                // before % 3 turns -1 into 2. Every polynomial is read using the first element's
                // N.
                int indx = input[0].N - 1;

                for (int j = 0; j < 7; j++)
                {
                    freeCoefs += Convert.ToInt32(Math.Pow(3, j)) * ((input[i].GetValue(indx)+3)%3);
                    indx -= 1;
                }

                // lastDataIndex is the index of the last coefficient holding data; data trits run
                // from index 1 up to it in pairs.
                int lastDataIndex = input[0].N - 8 - freeCoefs;

                indx = 1;
                string temp = "";
                string outputPol = "";

                // Pairs are read from index 1 through lastDataIndex, each giving 3 bits, which
                // reverses the data layout of BytesToPoly.
                while (indx <= lastDataIndex)
                {
                    temp = input[i].GetValue(indx).ToString() + " " + input[i].GetValue(indx + 1).ToString();
                    indx += 2;
                    outputPol += TrinaryStringToBitString(temp);
                }

                // Coefficient 0 holds the count of leading zero bits added by BytesToPoly (-1
                // meaning 2); skipping them restores the chunk's original bits.
                indx = input[i].GetValue(0);
                if (indx < 0)
                    indx += 3;


                outputBetween += outputPol.Substring(indx);
            }

            // The concatenated bits must make whole bytes, otherwise BitStringToBytes throws.
            return BitStringToBytes(outputBetween);

        }

        //HEX String conversions

        public static string PolyToHexString(TruncatedPolynomial input)
        {

            string hex = "";

            string temp="";

            // N trits split into full groups of 5 plus rem leftovers. The tail block holds 3 trits
            // of leftovers and zeros, followed by 2 trits for the zero count, so extra = 3 - rem
            // zeros are added when rem is at most 3.
            int rem = input.N%5;
            int extra = 3 - rem;

            int indx = 0;

            //svakih 5 trita pretvaramo u broj u obliku 81a+27b+9c+3d+e zapisan heksadecimalno
            while(indx < input.N - rem)
            {
                // Coefficients are written as decimal text, and TernaryToOctetHex maps -1 to digit
                // 2. The largest block value, 2*(81+27+9+3+1) = 242, fits in one octet, and only
                // -1, 0 and 1 survive the round trip.
                temp += input.poly[indx].ToString() + " "; indx++;
                temp += input.poly[indx].ToString() + " "; indx++;
                temp += input.poly[indx].ToString() + " "; indx++;
                temp += input.poly[indx].ToString() + " "; indx++;
                temp += input.poly[indx++].ToString();

                hex += TernaryToOctetHex(temp);
                
                temp = "";

            }

            //idući queue je niz ternarnih znamenki
            while(indx<input.N)
            {
                temp += input.poly[indx].ToString() + " "; indx++;
            }

            //dopunjujemo nulama do punog bloka od 5 trita, zadnja dva trita zapisuju broj dodanih nula

            indx = 0;
            // With rem = 4 the leftovers cannot share a block with the 2-trit count, so they are
            // zero-filled to a full block (1 zero) and a further block "0 0 0 c c" follows; the
            // count is then 1 + 3 = 4, hence 8 - rem.
            if (extra < 0)
            {
                extra = 8 - rem;

                while (rem < 5)
                {
                    temp += "0 "; rem++;
                }
                temp = temp.Substring(0, temp.Length - 1);
                hex += TernaryToOctetHex(temp);

                temp = "0 0 0 ";

            }
            else
            {
                while (indx < extra)
                {
                    temp += "0 "; indx++;
                }
            }

            //ZASEBNA OBRADA ZADNJE OKTETE

            if (extra == 4)
                temp += "1 1";
            else if (extra == 3)
                temp += "1 0";
            else if (extra == 2)
                temp += "0 -1";
            else if (extra == 1)
                temp += "0 1";
            else
                temp += "0 0";


            // The count trits hold extra in base 3 with 2 written as -1 (4 is "1 1", 2 is "0 -1").
            // For N = 107: rem = 2, 21 full blocks, then "t t 0 0 1", giving 22 octets or 44 hex
            // digits.
            hex += TernaryToOctetHex(temp);


            return hex;
        }
        //reverska funkcija
        public static TruncatedPolynomial HexStringToPoly(string input)
        {

            // Each octet is two hex digits carrying five trits, so the length must be even.
            if (input.Length % 2 != 0)
                throw new Exception("Ulazni string nije hexstring!");


            //pretvaramo heksstring u ternarni string
            string trits = "";
            for (int i = 0; i < input.Length/2; i++)
                trits += HexOctetToTernary(input.Substring(i*2, 2));

            trits = trits.Substring(0, trits.Length - 1); //micemo zadnji razmak

            string[] split = trits.Split(' '); //pravimo niz ternarnih iz stringa

            //cuvamo koliko je znamenki bilo dodano, micemo ih iz poly i micemo zadnji koef iz split
            
            if (split[split.Length - 1] == "-1")
                split[split.Length-1] = "2";

            // The last two trits give the zero count; in the encoder's output only the final one
            // can be -1, so only that one is mapped back to 2.
            int extra = 3 * Convert.ToInt32(split[split.Length - 2]) + Convert.ToInt32(split[split.Length - 1]);

            
            // Subtracting the padding zeros and the two count trits leaves the coefficient count;
            // for 44 hex digits from N = 107 that is 110 - 1 - 2 = 107.
            int numCoefs = split.Length - extra - 2; //broj stvarnih koeficijenata na početku 

            TruncatedPolynomial poly = new TruncatedPolynomial();
            poly.n = numCoefs;

            for (int i = 0; i < numCoefs; i++)
                poly.poly.Add(Convert.ToInt32(split[i]));

            return poly;
        }

        //POMOĆNE FUNKCIJE ZA KONVERZIJU BASEA
        static string TernaryToOctetHex(string input)
        {
            // Expects exactly five space-separated trits, with the last read as the least
            // significant digit.
            string[] split = input.Split(' ');
            if (split.Length != 5)
                throw new Exception("Ternarni niz nije duljine 5 znakova!");

            int outputInt = 0;
            for (int i = 0; i < 5; i++)
            {
                if(split[4-i] == "-1") //-1 se zapisuje kao 2
                    split[4 - i] = "2";
                outputInt += Convert.ToInt32(Convert.ToInt32(split[4 - i]) * Math.Pow(3, i));

            }
            

            string temp = "";

            // Hex digits are built lowest first, then padded to two so that every block is one
            // octet; 0 gives "00".
            while(outputInt>0)
            {
                int rem = outputInt % 16;
                if (rem < 10)
                    temp = temp.Insert(0, rem.ToString());
                else if (rem == 10)
                    temp = temp.Insert(0, "a");
                else if (rem == 11)
                    temp = temp.Insert(0, "b");
                else if (rem == 12)
                    temp = temp.Insert(0, "c");
                else if (rem == 13)
                    temp = temp.Insert(0, "d");
                else if (rem == 14)
                    temp = temp.Insert(0, "e");
                else
                    temp = temp.Insert(0, "f");

                outputInt /= 16;
            }

            while(temp.Length < 2)
                temp = temp.Insert(0, "0");

            return temp;
        }
        static string HexOctetToTernary(string input)
        {
            string trits = "";

            if (input.Length != 2)
                throw new Exception("Ulaz treba biti string od dvije hex znamenke!");

            int sum = 0;
            char c;
            int temp;
            for(int i=1;i>=0;i--)
            {
                // Only lowercase a-f are matched; any other character is taken as its code minus
                // '0'.
                c = Convert.ToChar(input.Substring(1-i,1));
                switch (c)
                {
                    case 'f':
                        temp = 15;
                        break;
                    case 'e':
                        temp = 14;
                        break;
                    case 'd':
                        temp = 13;
                        break;
                    case 'c':
                        temp = 12;
                        break;
                    case 'b':
                        temp = 11;
                        break;
                    case 'a':
                        temp = 10;
                        break;
                    default:
                        temp = Convert.ToInt32(c) - 0x30;
                        break;
                }
                sum += temp* Convert.ToInt32(Math.Pow(16, i));

            }

            int count = 0;
            // Base-3 digits are produced least significant first with 2 written as -1, then
            // zero-padded to 5 trits. Every trit is followed by a space, including the last, and
            // HexStringToPoly trims a single space at the very end.
            while (sum > 0)
            {
                temp = sum % 3;
                if (temp == 2)
                    temp = -1;

                trits = trits.Insert(0, temp.ToString() + " ");
                count++;
                sum /= 3;
            }

            while (count < 5)
            {
                trits = trits.Insert(0, "0 ");
                count++;
            }

            return trits;

        }

        static byte[] BitStringToBytes(string input)
        {
            if (input.Length % 8 != 0)
                throw new ArgumentException("Duljina BitStringa nije višekratnik od 8 i ne može se pretvoriti u oktete!");

            string temp = "";

            byte[] output = new byte[input.Length / 8];

            for(int i=0;i<input.Length/8;i++)
            {
                temp = input.Substring(i * 8, 8);

                // Bits are weighted most significant first, matching ByteToOctetString.
                int indx = 7;
                int curr = 0;
                for(int j=0;j<8;j++)
                {
                    curr += Convert.ToInt32(Math.Pow(2, indx)) * Convert.ToInt32(temp.Substring(j, 1));
                    indx--;
                }
                output[i] = (byte)curr;
            }

            return output;
        }

        /// <summary>
        /// The pair (a, b) encodes 3a + b with -1 read as 2, giving 0 to 7; "-1 -1" would be 8 and
        /// has no 3-bit form.
        /// </summary>
        static string TrinaryStringToBitString(string input)
        {
            if (input == "0 0")
                return "000";
            if (input == "0 1")
                return "001";
            if (input == "0 -1")
                return "010";
            if (input == "1 0")
                return "011";
            if (input == "1 1")
                return "100";
            if (input == "1 -1")
                return "101";
            if (input == "-1 0")
                return "110";
            if (input == "-1 1")
                return "111";
            else
                throw new ArgumentException("Nepostojeći broj! Nema pretvorbe iz \"-1 -1\" u bitstring");

        }

        static string IntegerToTrinary(int broj)
        {
            string trits = "";

            // Seven trits hold 0 to 2186; digits come out most significant first, with 2 written
            // as -1, space-separated and with the trailing space removed.
            if (broj >= 2187)
                throw new ArgumentException("Broj je prevelik da stane u 7 znamenki!");

            int num = broj;
            int count = 0;
            while (num > 0)
            {
                trits = num % 3 == 2 ? "-1 " + trits : (num % 3).ToString() + " " + trits;
                num /= 3;
                count++;
            }


            for (; count < 7; count++)
                trits = "0 " + trits;

            return trits.Substring(0, trits.Length - 1);

        }
        static string BitStringToTernaryString(string input)
        {
            if (input.Length != 3)
                throw new ArgumentException("U ternarni oblik se pretvara BitString duljine 3 bita!");

            if (input == "000")
                return "0 0";
            if (input == "001")
                return "0 1";
            if (input == "010")
                return "0 -1";
            if (input == "011")
                return "1 0";
            if (input == "100")
                return "1 1";
            if (input == "101")
                return "1 -1";
            if (input == "110")
                return "-1 0";
            if (input == "111")
                return "-1 1";
            else
                throw new ArgumentException("U ternarni oblik se pretvara BitString duljine 3 bita!");
        }
        //pretvara oktet u string znamenki
        static string ByteToOctetString(byte input)
        {
            string bits = "";
            int temp = input;
            for (int i = 0; i < 8; i++)
            {
                // Bit i of the byte is inserted at the front, so the result reads most significant
                // bit first.
                bits = bits.Insert(0, ((temp >> i) & 1).ToString());
            }
            return bits;
        }
    }
}
