/*
 * Tests curve fitting in func: Fit loads amount/response pairs and fits only when Prepare_FuncPts
 * accepts them, and AmountIs inverts a response and expects exactly one amount. Every point lies
 * exactly on a known curve, so each expected amount can be worked by hand.
 */
using System.IO;
using prinolio.calcu;
using Xunit;

namespace ZenbeDor.Tests
{
    public class CalibFuncTests
    {
        // Fills the points as Compound.Fill_eFuncPts does and fits when there are enough.
        static func Fit(CurveFit fit, Original org, params float[] xy)
        {
            func f = new func { curveFit = fit, original = org };
            f.FuncPtsNum = xy.Length / 2;
            for (int i = 0; i < f.FuncPtsNum; i++)
            {
                f.funcPts[i].amountF = xy[2 * i];
                f.funcPts[i].responseF = xy[2 * i + 1];
            }
            if (f.Prepare_FuncPts()) f.Calcu_coefs();
            return f;
        }

        static void AmountIs(func f, float response, float amount)
        {
            float[] xs = f.Calcu_amountF(response);
            Assert.Single(xs);
            Assert.Equal(amount, xs[0], 3);
        }

        [Fact]
        public void Linear_FitsAndInverts()
        {
            // The points lie on y = 2x + 0.5 (2·4 + 0.5 = 8.5), so the fit is exact, the
            // correlation is 1, and response 6.5 gives (6.5 - 0.5) / 2 = 3.
            func f = Fit(CurveFit.Linear, Original.Ignore, 1, 2.5f, 2, 4.5f, 4, 8.5f);
            Assert.True(f.ok);
            AmountIs(f, 6.5f, 3);
            Assert.Equal(1, f.corrFactor, 6);
            Assert.Equal("y = 2x + 0.5", f.GetEquationStr());
        }

        [Fact]
        public void Quadratic_InvertsOnTheBranchOfThePoints()
        {
            // y = -0.5x^2 + 10x + 1 turns at x = 10; the second root beyond it is not an amount.
            func f = Fit(CurveFit.Quadratic, Original.Ignore, 1, 10.5f, 2, 19, 4, 33, 5, 38.5f);
            // -0.5·3.5² + 35 + 1 = 29.875. The roots sum to 20, so the other root, 16.5, lies past
            // the turn and has to be dropped.
            AmountIs(f, 29.875f, 3.5f);
        }

        [Fact]
        public void Cubic_TurningInsideThePointsGivesEveryRoot()
        {
            // y = (x-1)(x-2)(x-3)
            func f = Fit(CurveFit.Cubic, Original.Ignore, 0.5f, -1.875f, 1.5f, 0.375f, 2.5f, -0.375f, 3.5f, 1.875f);
            // Each point is on the curve, e.g. (0.5-1)(0.5-2)(0.5-3) = -1.875. All three roots of
            // response 0 lie within the points, so all come back; they are sorted here and
            // compared to within 0.001.
            float[] xs = f.Calcu_amountF(0);
            System.Array.Sort(xs);
            Assert.Equal(new[] { 1f, 2f, 3f }, xs, new FloatEq());
        }

        [Fact]
        public void Origin_PassDropsTheConstantAndWithAddsAPoint()
        {
            // Through (0,0): y = 2.6x; with (0,0) as a third point: y = 2.5x + 1/6.
            AmountIs(Fit(CurveFit.Linear, Original.Pass, 1, 3, 2, 5), 5.2f, 2);
            AmountIs(Fit(CurveFit.Linear, Original.With, 1, 3, 2, 5), 5 + 1 / 6f, 2);
            // A single point is enough once the constant is dropped.
            Assert.True(Fit(CurveFit.Linear, Original.Pass, 2, 5).ok);
        }

        [Fact]
        public void PtToPt_InterpolatesPiecewise()
        {
            func f = Fit(CurveFit.PtToPt, Original.Ignore, 1, 2, 2, 6, 4, 7);
            // 4 lies between (1,2) and (2,6), giving 1 + (4 - 2)/4 = 1.5. 6.5 lies between (2,6)
            // and (4,7), giving 2 + 0.5/0.5 = 3.
            AmountIs(f, 4, 1.5f);
            AmountIs(f, 6.5f, 3);
            Assert.Equal(6.5f, f.CalcuValue(3), 3);
        }

        [Fact]
        public void TooFewPoints_AreRefused()
        {
            func f = Fit(CurveFit.Linear, Original.Ignore, 1, 2, 2, 4);
            Assert.True(f.ok);
            // Two points fit a line but are refused for a quadratic. The refusal clears ok, and
            // inversion then yields an empty array.
            f.curveFit = CurveFit.Quadratic;
            Assert.False(f.Prepare_FuncPts());
            Assert.False(f.ok);
            Assert.Empty(f.Calcu_amountF(3));
            // Two points at one amount fix no slope.
            Assert.False(Fit(CurveFit.Linear, Original.Ignore, 1, 2, 1, 3).ok);
        }

        [Fact]
        public void WriteRead_KeepsTheFittedCurve()
        {
            // Through the origin these points fit y = -x² + 11x exactly (a + b = 10, 4a + 2b =
            // 18). Response 24 gives x = 3 or 8, and only 3 is kept, since 8 lies past the turn at
            // 5.5.
            func f = Fit(CurveFit.Quadratic, Original.Pass, 1, 10, 2, 18, 4, 28);
            MemoryStream ms = new MemoryStream();
            f.Write(new BinaryWriter(ms));
            ms.Position = 0;
            func g = new func();
            g.Read(new BinaryReader(ms));
            Assert.Equal(CurveFit.Quadratic, g.curveFit);
            Assert.Equal(Original.Pass, g.original);
            Assert.True(g.ok);
            Assert.Equal(f.GetEquationStr(), g.GetEquationStr());
            Assert.Equal(f.GetResiduumTxt("uV.s"), g.GetResiduumTxt("uV.s"));
            Assert.Equal(f.funcPts, g.funcPts);
            AmountIs(g, 24, 3);
        }

        class FloatEq : System.Collections.Generic.IEqualityComparer<float>
        {
            /// <summary>
            /// Values count as equal within 0.001. The hash is constant, so values that compare
            /// equal never hash apart.
            /// </summary>
            public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-3; }
            public int GetHashCode(float a) { return 0; }
        }
    }
}
