/*
 * Implements arithmetic on TruncatedPolynomial values: cyclic products with optional reduction mod
 * p or a power-of-two q, coefficientwise addition and subtraction mod a modulus, a carrying
 * reduction, inversion mod 3, 2, 2^r and p, long division, and extended Euclid for integers and
 * polynomials. The inversion routines build on the other methods. InvMod2naR lifts the result of
 * InvMod2 with NormalMultModQ. InvModP for polynomials runs the polynomial Euclid, which calls
 * Division, which calls the integer InvModP and Euclid. The class holds no shared state, and the
 * loops work on copies they build from the operands.
 */
using System;

namespace Polynomial
{
	// Static class defined with methods for arithmetic over polynomials
	public static class PolynomialOperator
	{

		/// <summary>
		/// Multiplies polynomials mod p
		/// </summary>
		public static TruncatedPolynomial NormalMultModP(TruncatedPolynomial a,TruncatedPolynomial b, int p)
		{
			// Both operands must have the same N; otherwise an exception is thrown before any work
			// is done.
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			TruncatedPolynomial result = new TruncatedPolynomial();
			result.n = a.n;
			// Coefficient k collects every pair i, j with i + j equal to k, and when j would be
			// negative its index wraps around by adding n, which gives a cyclic convolution.
			for(int k = 0;k<result.N;k++)
			{
				int sum = 0;
				for(int i = 0;i<=k;i++)
				{
					sum += a.poly[i] * b.poly[k - i];
				}
				for(int i = k+1;i<result.N;i++)
				{
					sum += a.poly[i] * b.poly[result.n + k - i];
				}
				// In C# the % operator keeps the sign of the dividend, so a negative sum is
				// shifted up; for example, -7 % 3 gives -1, and adding 3 gives 2.
				sum %= p;
				if(sum<0)
					sum += p;
				result.poly.Add(sum);
			}
			return result;
		}

		/// <summary>
		/// Multiplies polynomials mod p, with coefficients centered at 0
		/// </summary>
		public static TruncatedPolynomial NormalMultModPCentered(TruncatedPolynomial a,TruncatedPolynomial b, int p)
		{
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			// This constructor is expected to supply N slots, because coefficients are assigned by
			// index below rather than appended.
			TruncatedPolynomial result = new TruncatedPolynomial(a.N);
			for(int k = 0;k<result.N;k++)
			{
				int sum = 0;
				for(int i = 0;i<=k;i++)
				{
					sum += a.poly[i] * b.poly[k - i];
				}
				for(int i = k+1;i<result.N;i++)
				{
					sum += a.poly[i] * b.poly[result.n + k - i];
				}
				sum %= p;
				// Even p maps into (-p/2, p/2] and odd p into [-p/2, p/2] using integer division;
				// for p = 4, -2 becomes 2, and for p = 3, 2 becomes -1.
				if(p % 2 == 0)
				{
					if(sum <= - p / 2)
						sum += p;
					else if(sum > p/2)
						sum -= p;
				}
				else
				{
					if(sum < - p / 2)
						sum += p;
					else if(sum > p/2)
						sum -= p;
				}
				result.poly[k] = sum;
			}
			return result;
		}

		/// <summary>
		/// Multiplies polynomials mod q
		/// </summary>
		public static TruncatedPolynomial NormalMultModQ(TruncatedPolynomial a,TruncatedPolynomial b, int q)
		{
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			// The logarithm is rounded and raised back to a power of two, so any q that is not
			// exactly 2^k is rejected; k is then reused as the loop counter.
			int k = Convert.ToInt32(Math.Log(q,2));
			if(Convert.ToInt32(Math.Pow(2,k)) != q)
				throw new Exception("Modul nije potencija broja 2!");
			TruncatedPolynomial result = new TruncatedPolynomial();
			result.n = a.n;
			for(k = 0;k<result.N;k++)
			{
				int sum = 0;
				for(int i = 0;i<=k;i++)
				{
					sum += a.poly[i] * b.poly[k - i];
				}
				for(int i = k+1;i<result.N;i++)
				{
					sum += a.poly[i] * b.poly[result.n + k - i];
				}
				// Masking with q-1 gives the residue in 0..q-1 even for negative sums under two's
				// complement; for example, -3 & 7 is 5.
				sum &= q-1;
				result.poly.Add(sum);
			}
			return result;
		}

		/// <summary>
		/// Multiplies polynomials mod q, with coefficients centered at 0
		/// </summary>
		public static TruncatedPolynomial NormalMultModQCentered(TruncatedPolynomial a,TruncatedPolynomial b, int q)
		{
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			int k = Convert.ToInt32(Math.Log(q,2));
			if(Convert.ToInt32(Math.Pow(2,k)) != q)
				throw new Exception("Modul nije potencija broja 2!");
			TruncatedPolynomial result = new TruncatedPolynomial(a.N);
			for(k = 0;k<result.N;k++)
			{
				int sum = 0;
				for(int i = 0;i<=k;i++)
				{
					sum += a.poly[i] * b.poly[k - i];
				}
				for(int i = k+1;i<result.N;i++)
				{
					sum += a.poly[i] * b.poly[result.n + k - i];
				}
				sum &= q-1;
				// Residues above q/2 move down by q, which gives the range (-q/2, q/2]; for q = 8,
				// 5 becomes -3 while 4 stays.
				if(sum > q/2)
					sum -= q;
				result.poly[k] = sum;
			}
			return result;
		}
		
		/// <summary>
		/// Multiplies polynomials
		/// </summary>
		public static TruncatedPolynomial NormalMult(TruncatedPolynomial a,TruncatedPolynomial b)
		{
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			TruncatedPolynomial result = new TruncatedPolynomial();
			result.n = a.n;
			for(int k = 0;k<result.N;k++)
			{
				int sum = 0;
				for(int i = 0;i<=k;i++)
				{
					sum += a.poly[i] * b.poly[k - i];
				}
				for(int i = k+1;i<result.N;i++)
				{
					sum += a.poly[i] * b.poly[result.n + k - i];
				}
				// No modular reduction is applied, so the coefficients are raw int sums.
				result.poly.Add(sum);
			}
			return result;
		}

		/// <summary>
		/// Add polynomials mod modul, with nonnegative coefficients
		/// </summary>
		public static TruncatedPolynomial AddMod(TruncatedPolynomial a, TruncatedPolynomial b, int modul)
		{
			if(a == null || b == null)
				throw new NullReferenceException("Operandi zbrajanja su null!");
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			TruncatedPolynomial result = new TruncatedPolynomial();
			result.n = b.n;
			// The loop runs over b.n, and every sum is made nonnegative by the same sign
			// correction as in NormalMultModP.
			for(int i = 0;i<result.n;i++)
			{
				int sum = (a.poly[i] + b.poly[i])%modul;
				if(sum<0)
					sum += modul;
				result.poly.Add(sum);
			}
			return result;
		}

		/// <summary>
		/// Subtract polynomials mod modul, with nonnegative coefficients
		/// </summary>
		public static TruncatedPolynomial SubMod(TruncatedPolynomial a, TruncatedPolynomial b, int modul)
		{
			if(a == null || b == null)
				throw new NullReferenceException("Operandi oduzimanja su null!");
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			TruncatedPolynomial result = new TruncatedPolynomial();
			result.n = b.n;
			for(int i = 0;i<result.n;i++)
			{
				// For a difference such as 1 - 2 with modul 3, -1 % 3 is -1, which is corrected to
				// 2.
				int diff = (a.poly[i] - b.poly[i])%modul;
				if(diff<0)
					diff += modul;
				result.poly.Add(diff);
			}
			return result;
		}

		/// <summary>
		/// Reduces coefficients to 0 or 1 by carrying into the next two coefficients
		/// </summary>
		public static TruncatedPolynomial ReductionModPolyP(TruncatedPolynomial a)
		{
			// The work is done on a copy of a, so the argument is left as it was.
			TruncatedPolynomial result = new TruncatedPolynomial(a);
			int k = 0;
			while(true)
			{
				// The parity test counts a negative odd value as odd too, because -3 % 2 is -1; -3
				// then keeps 1 and carries (-3 - 1) / 2 = -2.
				int a1 = (result.GetValue(k%a.N) % 2 == 0) ? 0 : 1;
				int b1 = (result.GetValue(k%a.N) - a1) / 2;
				result.SetValue(a1, k%a.N);
				// Half of the excess goes to both of the next two positions, cyclically; a
				// coefficient of 5 keeps 1 and adds 2 to positions k+1 and k+2.
				result.SetValue(result.GetValue((k+1)%a.N) + b1, (k+1)%a.N);
				result.SetValue(result.GetValue((k+2)%a.N) + b1, (k+2)%a.N);
				k++;
				// c pairs up a value of 2c at position k with c at position k+1 and removes both
				// together.
				int c = Math.Min(result.GetValue(k%a.N)/2, result.GetValue((k+1)%a.N));
				result.SetValue(result.GetValue(k%a.N) - 2*c, k%a.N);
				result.SetValue(result.GetValue((k+1)%a.N) - c, (k+1)%a.N);
				// At least one full pass over all N positions is made before any stop condition is
				// checked.
				if(k < a.N)
					continue;
				if(result.GetValue(k%a.N) != 0 && result.GetValue(k%a.N) != 1)
					continue;
				// If position k+1 still holds a value other than 0 or 1, k skips ahead one extra
				// step, but only while k is below 2N.
				if((result.GetValue((k+1)%a.N) != 0 && result.GetValue((k+1)%a.N) != 1) && k < 2*a.N)
					k++;
				else
				{
					if(k < 2*a.N)
						return result;
					// Once k reaches 2N, the result is overwritten with a fixed pattern: 2 at
					// position 0, 1 at every other even position, and 0 at the odd positions.
					result.SetValue(2, 0);
					for(int i = 2;i<a.N;i+=2)
						result.SetValue(1, i);
					for(int i = 1;i<a.N;i+=2)
						result.SetValue(0, i);
					return result;
				}
			}
		}
		
		/// <summary>
		/// Finds inverse polynomial mod 3
		/// </summary>
		public static bool InvMod3(TruncatedPolynomial a, out TruncatedPolynomial inverse)
		{
			inverse = new TruncatedPolynomial(a.N);
			TruncatedPolynomial  f, g, s = new TruncatedPolynomial(a.N);
			s.SetValue(1, 0);
			TruncatedPolynomial  r = new TruncatedPolynomial(a.N);
			// f holds x^N - 1 in N+1 slots, and g holds a widened to the same length; s and r
			// track the cofactors, starting at 1 and 0.
			f = new TruncatedPolynomial(a.N + 1);
			f.SetValue(-1, 0);
			f.SetValue(1, a.N);
			g = new TruncatedPolynomial(a.N + 1, a);
			int k = 0;
			while(true)
			{
				if(g.Degree < 0)
					return false;
				// Each shift clears a zero constant term from g, shifts r the other way, and
				// counts the shift in k, which is undone at the end.
				while(g.GetValue(0) == 0)
				{
					g <<= 1;
					r >>= 1;
					k += 1;
				}
				// The loop ends when g is a constant that is nonzero mod 3, which is the only way
				// a result is produced.
				if(g.Degree == 0 && g.GetValue(0) % 3 != 0)
					break;
				// Keeping deg g at least deg f means each combination step reduces g; the
				// cofactors s and r are swapped along with g and f.
				if(g.Degree < f.Degree)
				{
					TruncatedPolynomial  temp = new TruncatedPolynomial(g);
					g = new TruncatedPolynomial(f);
					f = new TruncatedPolynomial(temp);
					temp = new TruncatedPolynomial(r);
					r = new TruncatedPolynomial(s);
					s = new TruncatedPolynomial(temp);
				}
				// Adding 3 before taking % 3 maps constant terms down to -3 onto 0..2; equal
				// residues are subtracted and unequal ones added, so g's constant term becomes 0
				// mod 3, as with 1 + 2 = 3.
				if((g.GetValue(0) + 3)%3 == (f.GetValue(0) + 3)%3)
				{
					g = SubMod(g, f, 3);
					s = SubMod(s, r, 3);
				}
				else
				{
					g = AddMod(g, f, 3);
					s = AddMod(s, r, 3);
				}
			}
			// The accumulated shift count is undone modulo N, and s is then scaled by the inverse
			// of g's constant: kept for 1 and negated for -1.
			s <<= (k % s.N);
			if((g.GetValue(0) + 3)%3 == 1)
				inverse = s.ModNegPos(3);
			else if((g.GetValue(0) - 3)%3 == -1)
				inverse = (s * -1).ModNegPos(3);
			else
				throw new Exception("Nemoguća iznimka!");
			return true;
		}

		/// <summary>
		/// Find inverse polynomial mod 2
		/// </summary>
		public static bool InvMod2(TruncatedPolynomial a, out TruncatedPolynomial inverse)
		{
			inverse = new TruncatedPolynomial(a.N);
			TruncatedPolynomial  f, g, s = new TruncatedPolynomial(a.N);
			s.SetValue(1, 0);
			TruncatedPolynomial  r = new TruncatedPolynomial(a.N);
			f = new TruncatedPolynomial(a.N + 1);
			// Constant -1 and a 1 at index N give x^N - 1, the same modulus as in InvMod3.
			f.SetValue(-1, 0);
			f.SetValue(1, f.N - 1);
			g = new TruncatedPolynomial(a.N + 1, a);
			int k = 0;
			while(true)
			{
				if(g.Degree < 0)
					return false;
				while(g.GetValue(0) == 0)
				{
					g <<= 1;
					r >>= 1;
					k += 1;
				}
				if(g.Degree == 0 && g.GetValue(0) % 2 != 0)
					break;
				if(g.Degree < f.Degree)
				{
					TruncatedPolynomial  temp = new TruncatedPolynomial(g);
					g = new TruncatedPolynomial(f);
					f = new TruncatedPolynomial(temp);
					temp = new TruncatedPolynomial(r);
					r = new TruncatedPolynomial(s);
					s = new TruncatedPolynomial(temp);
				}
				// After AddMod, every coefficient is 0 or 1, so both constant terms are odd and
				// their sum cancels the constant term of g; no scaling is needed at the end,
				// because 1 is the only unit mod 2.
				g = AddMod(g, f, 2);
				s = AddMod(s, r, 2);
			}
			inverse = s << (k % s.N);
			return true;
		}

		/// <summary>
		/// Find inverse polynomial mod 2^r
		/// </summary>
		public static bool InvMod2naR(TruncatedPolynomial a, int r, out TruncatedPolynomial inverse)
		{
			inverse = new TruncatedPolynomial(a.N);
			TruncatedPolynomial  b;
			bool isInverted = InvMod2(a, out b);
			if(!isInverted)
				return isInverted;
			int k = 2;
			TruncatedPolynomial  c = new TruncatedPolynomial(a.N);
			c.SetValue(2, 0);
			// Each step is a Newton step: if a*b is 1 mod m, then b(2 - a*b) is 1 mod m^2, so the
			// modulus goes 4, 16, 256, 65536. For r = 11 it stops at 65536, and the coefficients
			// are left reduced mod that final k.
			while(k < Math.Pow(2,r))
			{
				k = Convert.ToInt32(Math.Pow(k, 2));
				b = NormalMultModQ(b, (c - a * b), k);
			}
			inverse = b;
			return true;
		}

		/// <summary>
		/// Find inverse polynomial mod p
		/// </summary>
		public static bool InvModP(TruncatedPolynomial a, int p, out TruncatedPolynomial inverse)
		{
			inverse = new TruncatedPolynomial(1);
			TruncatedPolynomial  b = new TruncatedPolynomial(a.N + 1, a);
			TruncatedPolynomial  u, v, d;
			// c is x^N - 1 in N+1 slots, with the constant -1 written as p-1.
			TruncatedPolynomial  c = new TruncatedPolynomial(a.N + 1);
			c.SetValue(-1 + p, 0);
			c.SetValue(1, a.N);
			int r, inv;
			try
			{
				// The inverse exists only if the gcd d is a nonzero constant mod p; any exception
				// from Euclid is printed and reported as false.
				Euclid(b, c, p, out u, out v, out d);
				if (d.Degree > 0)
				   return false;
				if (d.GetValue(0) % p == 0) 
					return false;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			r = d.GetValue(0);
			bool invert = InvModP(r,p, out inv);
			if(!invert)
				return false;
			// u satisfies a*u = d, so multiplying by d^-1 modulo p gives the inverse, reduced into
			// 0..p-1; it is then cut back to N coefficients.
			inverse = (u * inv).ModPositiv(p);
			inverse = new TruncatedPolynomial(a.N, inverse);
			return true;
		}

		/// <summary>
		/// Divides polynomial a by b mod p
		/// </summary>
		public static TruncatedPolynomial Division(TruncatedPolynomial a, TruncatedPolynomial b, out TruncatedPolynomial r, int p)
		{
			if(a.N != b.N)
				throw new Exception("Polinomi nisu iz istog prstena - imaju različiti parametar N!");
			// The leading coefficient of b must be invertible mod p. For example, 3 mod 7 yields
			// -2, which is not normalized; -2 * 3 = -6, which is 1 mod 7.
			int f = b.Degree;
			if(f == -1)
				throw new Exception("Dijeljenje s nulom!");
			r = new TruncatedPolynomial(a.N, a);
			TruncatedPolynomial  q = new TruncatedPolynomial(a.N);
			int k = r.Degree;
			int invB;
			if(!InvModP(b.GetValue(f), p, out invB))
			   throw new Exception("Ne može se podijeliti! Kongruencija nema rješenja!");
			while(true)
			{
				if(k < f)
				   break;
				// Each step removes the top term of r with the monomial (invB * r_k) x^(k-f), then
				// reduces r into 0..p-1 and adds the monomial to the quotient.
				TruncatedPolynomial  temp = new TruncatedPolynomial(a.N);
				temp.SetValue(invB*r.GetValue(k), k - f);
				r = (r - temp * b).ModPositiv(p);
				q += temp;
				k = r.Degree;
			}
			return q.ModPositiv(p);
		}

		/// <summary>
		/// Extended Euclid algorithm
		/// </summary>
		public static void Euclid(int a, int b, out int nzd, out int u, out int v)
		{
			u = 1;
			v = 0;
			nzd = a;
			int u1 = 0, v1 = 1, r1 = b; 
			// The loop keeps u*a + v*b equal to nzd. For a = 3 and b = 7 it ends with nzd = 1, u =
			// -2 and v = 1.
			while (r1 > 0)
			{
				int q = nzd / r1, t; 
				t = u; u = u1; u1 = t - q * u1; 
				t = v; v = v1; v1 = t - q * v1; 
				t = nzd; nzd = r1; r1 = t % r1;
			}
		}
		 
		/// <summary>
		/// Euclid algorithm
		/// </summary>
		public static int Euclid(int b, int c)
		{
			if(b == 0 && c== 0)
				throw new ArgumentException();
			// When exactly one argument is 0, the other one is returned as the gcd.
			if(b == 0 || c == 0)
				return b + c;
			while(c > 0)
			{
				int temp = b;
				b = c;
				c = temp % c;
			}
			return b;
		}

		/// <summary>
		/// Finds inverse mod p
		/// </summary>
		public static bool InvModP(int a, int p, out int inverse)
		{
			inverse = 0;
			// A gcd greater than 1 means no inverse exists; otherwise the Bezout coefficient u is
			// returned as it is and may be negative.
			if(Euclid(a,p) > 1)
				return false;
			int d,u,v;
			PolynomialOperator.Euclid(a,p,out d, out u, out v);
			inverse = u;
			return true;
		}

		/// <summary>
		/// Solves congruence
		/// </summary>
		public static bool SolveCongruence(int a, int b, int p, out int result)
		{
			int  d = Euclid(a,p);
			result = 0;
			if(d > 1)
				return false;
			int u,v;
			Euclid(a,p,out d,out u,out v);
			// This solves a*x = b mod p; for a = 3, b = 1 and p = 7, u is -2, -2 % 7 gives -2, and
			// this is corrected to 5.
			result = u*b%p;
			if(result < 0)
				result = result + p;
			return true;
		}

		/// <summary>
		/// Extended euclid algorithm for polynomials
		/// </summary>
		public static void Euclid(TruncatedPolynomial a,TruncatedPolynomial b,int p,out TruncatedPolynomial u,out TruncatedPolynomial v,out TruncatedPolynomial d)
		{
			// With b equal to zero, the result is d = a, u = 1 and v = 0; the case where both are
			// zero throws.
			if(b.Degree < 0)
			{
				if(a.Degree < 0)
					throw new Exception();
				u = new TruncatedPolynomial(a.N);
				u.SetValue(1,0);
				v = new TruncatedPolynomial(a.N);
				d = new TruncatedPolynomial(a.N, a);
			}
			else
			{
				u = new TruncatedPolynomial(a.N);
				u.SetValue(1,0);
				d = new TruncatedPolynomial(a.N,a);
				TruncatedPolynomial u1 = new TruncatedPolynomial(a.N), d1 = new TruncatedPolynomial(b.N, b), remainder, quotient, u21;
				// Only the cofactor of a is carried through the loop; d keeps equal to a*u mod b,
				// and the loop ends when the remainder is zero.
				while(d1.Degree >= 0)
				{
					// Division returns the quotient and hands back the remainder through the out
					// parameter.
					quotient = Division(d,d1,out remainder,p);
					u21 = (u - quotient*u1).ModPositiv(p);
					u = new TruncatedPolynomial(u1.N, u1);
					d = new TruncatedPolynomial(d1.N , d1);
					u1 = new TruncatedPolynomial(u21.N, u21);
					d1 = new TruncatedPolynomial(remainder.N, remainder);
				}
				// If the product a*u could exceed b.N coefficients, both factors are widened to
				// a.Degree + u.Degree + 1 slots, so every term fits. v = (d - a*u) / b is formed
				// there and then cut back to a.N.
				if(a.Degree + u.Degree >= b.N)
				{
					v = new TruncatedPolynomial(a.Degree +u.Degree+1,a) * new TruncatedPolynomial(a.Degree +u.Degree+1, u);
					v = new TruncatedPolynomial(v.N, d) - v;
					v = Division(v.ModPositiv(p),new TruncatedPolynomial(v.N, b),out u21, p);
					v = new TruncatedPolynomial(a.N, v);
				}
				else
					v = Division((d - a*u).ModPositiv(p) , b, out u21, p);
			}
		}
	}
}
