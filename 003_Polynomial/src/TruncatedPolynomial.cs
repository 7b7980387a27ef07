/*
 * Holds a polynomial as a list of integer coefficients indexed by power of X, with n as the ring
 * parameter from X^n - 1. Addition, subtraction and scaling work coefficient by coefficient
 * without reducing, so callers apply %, ModPositiv or ModNegPos to bring coefficients into range.
 * The shifts rotate coefficients cyclically, which is multiplication or division by X^k modulo X^n
 * - 1. Polynomial multiplication is handed to PolynomialOperator, while +, -, scaling, % and the
 * shifts each build a new object and leave their operands unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polynomial
{
    //polinom X^n - 1
    public class TruncatedPolynomial
    {
        //konstruktori
        //N je deg(X^n - 1) dok deg polinoma može biti najviše N-1


        internal int n;
        /// <summary>
        /// Coefficient i is the factor of X^i; the list is normally n long.
        /// </summary>
        internal List<int> poly;


        /// <summary>
        /// Leaves n at 0 with an empty list; callers in this code set n and append the coefficients
        /// themselves.
        /// </summary>
        internal TruncatedPolynomial()
        {
            poly = new List<int>();
        }
        public TruncatedPolynomial(int n)
        {
            this.n = n;
            poly = new List<int>();
            for (int i = 0; i < n; i++)
                poly.Add(0);
        }
        public TruncatedPolynomial(int n, int[] array)
        {
            // Shorter arrays are padded with zeros up to n; longer ones are rejected.
            if (array.GetLength(0) > n)
                throw new Exception("Ulazni podaci su predugački za zadani n!");

            this.n = n;
            poly = new List<int>(array);
            while (poly.Count < n)
                poly.Add(0);
        }
        public TruncatedPolynomial(int n, TruncatedPolynomial copy)
        {
            // Only nonzero coefficients count toward the size check, so trailing zeros beyond n
            // are allowed.
            if (copy.Degree >= n)
                throw new Exception("Ulazni podaci su predugački za zadani n!");

            this.n = n;
            poly = new List<int>(copy.poly);
            while (poly.Count < n)
                poly.Add(0);
        }
        public TruncatedPolynomial(TruncatedPolynomial copy)
        {
            n = copy.n;
            poly = new List<int>(copy.poly);
        }


        //propertyi+getvalue
        public int N { get { return n; } }
        public int Degree //vraća deg polinoma
        {
            get
            {
                // Scans down from the top for the first nonzero coefficient; the zero polynomial
                // gives -1.
                for (int i = poly.Count - 1; i >= 0; i--)
                    if (poly[i] != 0) return i;
                return -1;
            }
        }

        public int GetValue(int index)
        {
            if (index < 0 || index >= n)
                throw new IndexOutOfRangeException("Vrijednost se ne može postaviti na mjestu " + index.ToString());
            return poly[index];
        }
        public void SetValue(int value, int index)
        {
            if (index < 0 || index >= n)
                throw new IndexOutOfRangeException("Vrijednost se ne može postaviti na mjestu " + index.ToString());
            // Removing and then inserting at the same index replaces that coefficient in place;
            // the bounds check is against n, not the list size.
            poly.RemoveAt(index);
            poly.Insert(index, value);
        }


        //implementacija operatora 
        public static TruncatedPolynomial operator +(TruncatedPolynomial v1, TruncatedPolynomial v2)
        {
            // Both operands need the same n; sums are not reduced, so coefficients can grow past
            // any modulus.
            if (v1 == null || v2 == null)
                throw new NullReferenceException("Operandi zbrajanja su null!");
            if (v1.N != v2.N)
                throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");

            TruncatedPolynomial zbroj = new TruncatedPolynomial();
            zbroj.n = v1.n;

            for (int i = 0; i < v1.n; i++)
                zbroj.poly.Add(v1.poly[i] + v2.poly[i]);

            return zbroj;
        }
        public static TruncatedPolynomial operator *(TruncatedPolynomial v, int k)
        {
            // k = 0 and k = 1 return a zero polynomial and a copy, so the result is never the
            // operand itself.
            if (k == 0)
                return new TruncatedPolynomial(v.n);
            if (k == 1)
                return new TruncatedPolynomial(v);

            TruncatedPolynomial prod = new TruncatedPolynomial();
            prod.n = v.n;


            for (int i = 0; i < v.n; i++)
                prod.poly.Add(v.poly[i] * k);

            return prod;
        }
        public static TruncatedPolynomial operator -(TruncatedPolynomial v1, TruncatedPolynomial v2)
        {
            if (v1 == null || v2 == null)
                throw new NullReferenceException("Operandi zbrajanja su null!");
            if (v1.N != v2.N)
                throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");

            TruncatedPolynomial razlika = new TruncatedPolynomial();
            razlika.n = v1.n;

            for (int i = 0; i < v1.n; i++)
                razlika.poly.Add(v1.poly[i] - v2.poly[i]);

            return razlika;
        }
        //oznaka za množenje je obična zvjezdica. poziva se definirana funkcija za množenje
        //definirana je u PolynomialOperator.cs
        public static TruncatedPolynomial operator *(TruncatedPolynomial a, TruncatedPolynomial b)
        {
            return PolynomialOperator.NormalMult(a, b);
        }
        //operator % za modularnu redukciju (svih koeficijenata) 
        public static TruncatedPolynomial operator %(TruncatedPolynomial v, int p)
        {
            // C# % keeps the dividend's sign, so results lie in (-p, p): with p = 3, -5 becomes
            // -2. The copy constructor throws if v's degree is not below its own n.
            if (p == 0)
                throw new ArgumentException("Modulus ne smije biti 0!");
            if (p < 0)
                p = -p;

            TruncatedPolynomial modPoly = new TruncatedPolynomial(v.n, v);
            for (int i = 0; i < modPoly.n; i++)
                modPoly.SetValue(modPoly.poly[i] % p, i);



            return modPoly;
        }
        //shiftovi u lijevo(<<) i desno(>>)
        public static TruncatedPolynomial operator >>(TruncatedPolynomial p, int k)
        {
            // k is taken modulo n, and negative values are moved into 0..n-1 (k = -1 with n = 5
            // gives 4). Coefficient i moves to i + k, wrapping around: for n = 5 and k = 2 the
            // result is [p3, p4, p0, p1, p2], which is multiplication by X^k modulo X^n - 1.
            k %= p.n;
            if (k < 0)
                k += p.n;
            if (k == 0)
                return new TruncatedPolynomial(p.n, p);

            TruncatedPolynomial r = new TruncatedPolynomial();
            r.n = p.n;
            int i;
            for (i = p.n - k; i < p.n; i++)
                r.poly.Add(p.poly[i]);
            for (i = k; i < p.n; i++)
                r.poly.Add(p.poly[i - k]);

            return r;
        }
        public static TruncatedPolynomial operator <<(TruncatedPolynomial p, int k)
        {
            k %= p.n;
            if (k < 0)
                k += p.n;
            if (k == 0)
                return new TruncatedPolynomial(p.n, p);

            TruncatedPolynomial r = new TruncatedPolynomial(p.n);
            int i;
            // Rotates the other way: coefficient i + k moves to i and the first k wrap to the top,
            // so n = 5 and k = 2 give [p2, p3, p4, p0, p1].
            for (i = 0; i + k < p.n; i++)
                r.SetValue(p.GetValue(i + k), i);
            for (int j = 0; j < k; j++)
                r.SetValue(p.GetValue(j), i++);

            return r;
        }

        //druge funkcije
        //ModPositiv je modularna redukcija za pozitivni modulus
        public TruncatedPolynomial ModPositiv(int p)
        {
            if (p == 0)
                throw new ArgumentException("Modulus ne smije biti 0!");
            if (p < 0)
                p = -p;

            TruncatedPolynomial resPoly = new TruncatedPolynomial();
            resPoly.n = this.n;

            for(int i=0;i<n;i++)
            {
                // Negative remainders are lifted by p so that every result lies in 0..p-1; with p
                // = 3, -4 gives -1 and then 2.
                int temp = this.poly[i] % p;
                if (temp < 0)
                    temp += p;
                resPoly.poly.Add(temp);
            }

            return resPoly;
        }
        public TruncatedPolynomial ModNegPos(int p)
        {
            if (p == 0)
                throw new ArgumentException("Modulus ne smije biti 0!");
            if (p < 0)
                p = -p;

            TruncatedPolynomial resPoly = new TruncatedPolynomial();
            resPoly.n = this.n;

            for (int i = 0; i < n; i++)
            {
                int temp = this.poly[i] % p;

                // Centres residues around zero. For odd p the range is -(p-1)/2..(p-1)/2, so p = 3
                // gives -1, 0 and 1. For even p it is -(p/2-1)..p/2, so with p = 4, 3 becomes -1
                // and -2 becomes 2.
                if(p%2 == 1)
                {
                    if(temp > p/2)
                        temp -= p;
                    else if(temp < -p/2)
                        temp += p;
                }
                else
                {
                    if(temp>p/2)
                        temp -= p;
                    else if(temp< -(p/2 - 1))
                        temp += p;
                }

                resPoly.poly.Add(temp);
            }

            return resPoly;

        }
        //uspoređuju dva polinoma
        //exactly checka da su deg jednaki i da su svi koeficijenti jednaki
        public bool Equals(TruncatedPolynomial input)
        {
            // Needs equal n and equal first n coefficients. This overload takes a
            // TruncatedPolynomial, so it is chosen over object.Equals only when the argument has
            // that static type.
            if (n != input.n)
                return false;

            for (int i = 0; i < n; i++)
                if (poly[i] != input.poly[i])
                    return false;

            return true;
        }
        //modular check
        public bool EqualsModP(TruncatedPolynomial input, int p)
        {
            if (p == 0)
                throw new ArgumentOutOfRangeException("Modul ne može biti 0!");
            if (n != input.n)
                return false;
            if (p < 0)
                p *= -1;

            // Each coefficient is normalised to 0..p-1 before comparing, so -1 and 2 are equal
            // modulo 3.
            for (int i = 0; i < n; i++)
                if ((poly[i] % p + p) % p != (input.poly[i] % p + p) % p)
                    return false;

            return true;

        }
        public override string ToString()
        {
            string s = "";

            // Coefficients are listed from X^0 upward, separated by single spaces, with the
            // trailing space cut.
            for (int i = 0; i < n; i++)
                s += poly[i].ToString() + " ";


            return s.Substring(0, s.Length - 1);
        }
    }
}
