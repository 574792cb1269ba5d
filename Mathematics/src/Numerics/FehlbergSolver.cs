/*
 * Takes one adaptive Runge–Kutta–Fehlberg step: six stage vectors give a fourth-order estimate Yk
 * and a fifth-order estimate Zk. Ts turns the gap between them into a step-size factor, and Step
 * either accepts Zk or shrinks dt and recomputes. Each static stage method scales a
 * right-hand-side evaluation by dt. The stages must be built in order, since each one takes the
 * earlier stages.
 */
using System;
using Mathematics.LA;

namespace Mathematics.Numerics
{
    public class FehlbergSolver : AutoStepSolver
    {
        #region Constructors

        public FehlbergSolver() { }

        #endregion

        #region Public Methods

        public override double[] Step(ODESystem system, double[] yi, double ti, ref double dt)
        {
            // The input array is wrapped in a Vector so the stage arithmetic can use vector
            // operators.
            Vector y0 = new Vector(yi);
            Vector k1 = F1(system, ti, dt, y0);
            Vector k2 = F2(system, ti, dt, y0, k1);
            Vector k3 = F3(system, ti, dt, y0, k1, k2);
            Vector k4 = F4(system, ti, dt, y0, k1, k2, k3);
            Vector k5 = F5(system, ti, dt, y0, k1, k2, k3, k4);
            Vector k6 = F6(system, ti, dt, y0, k1, k2, k3, k4, k5);
            Vector yk = Yk(y0, k1, k3, k4, k5);
            Vector zk = Zk(y0, k1, k3, k4, k5, k6);
            // A quotient below 1 means the gap between the estimates exceeds half of
            // StepTolerance.
            double quotient = Ts(yk, zk, StepTolerance);
            double[] result = null;
            if (quotient < 1.0)
            {
                // dt is passed by ref, so the caller sees the reduced step. The stages are rebuilt
                // once, and the new Zk is returned without a second check.
                dt *= quotient;
                k1 = F1(system, ti, dt, y0);
                k2 = F2(system, ti, dt, y0, k1);
                k3 = F3(system, ti, dt, y0, k1, k2);
                k4 = F4(system, ti, dt, y0, k1, k2, k3);
                k5 = F5(system, ti, dt, y0, k1, k2, k3, k4);
                k6 = F6(system, ti, dt, y0, k1, k2, k3, k4, k5);
                result = Zk(y0, k1, k3, k4, k5, k6).Data;
            }
            else
            {
                // An accepted step leaves dt unchanged even when quotient is well above 1.
                result = zk.Data;
            }
            return result;
        }

        #endregion

        #region Public Static Methods

        public static Vector F1(ODESystem system, double t, double dt, Vector y) 
        {
            return dt * new Vector(system.Evaluate(t, y.Data)); 
        }

        public static Vector F2(ODESystem system, double t, double dt, Vector y, Vector k1)
        {
            return dt * new Vector(system.Evaluate(t + 0.25 * dt, (y + 0.25 * k1).Data));
        }

        public static Vector F3(ODESystem system, double t, double dt, Vector y, Vector k1, Vector k2)
        {
            return dt * new Vector(system.Evaluate(t + 0.375 * dt, (y + 0.09375 * k1 + 0.28125 * k2).Data));
        }

        public static Vector F4(ODESystem system, double t, double dt, Vector y, Vector k1, Vector k2, Vector k3)
        {
            return dt * new Vector(system.Evaluate(t + (12.0 / 13.0) * dt, (y + (1932.0 / 2197.0) * k1 - (7200.0 / 2197.0) * k2 + (7296.0 / 2197.0) * k3).Data));
        }

        public static Vector F5(ODESystem system, double t, double dt, Vector y, Vector k1, Vector k2, Vector k3, Vector k4)
        {
            return dt * new Vector(system.Evaluate(t + dt, (y + (439.0 / 216.0) * k1 - 8.0 * k2 + (3680.0 / 513.0) * k3 - (845.0 / 4104.0) * k4).Data));
        }

        public static Vector F6(ODESystem system, double t, double dt, Vector y, Vector k1, Vector k2, Vector k3, Vector k4, Vector k5)
        {
            return dt * new Vector(system.Evaluate(t + 0.5 * dt, (y - (8.0 / 27.0) * k1 + 2.0 * k2 - (3544.0 / 2565.0) * k3 + (1859.0 / 4104.0) * k4 - (11.0 / 40.0) * k5).Data));
        }

        /// <summary>
        /// k2 carries zero weight in both Yk and Zk, so it only feeds the later stages.
        /// </summary>
        public static Vector Yk(Vector y, Vector k1, Vector k3, Vector k4, Vector k5)
        {
            return y + (25.0 / 216.0) * k1 + (1408.0 / 2565.0) * k3 + (2197.0 / 4104.0) * k4 - (1.0 / 5.0) * k5;
        }

        public static Vector Zk(Vector y, Vector k1, Vector k3, Vector k4, Vector k5, Vector k6)
        {
            return y + (16.0 / 135.0) * k1 + (6656.0 / 12825.0) * k3 + (28561.0 / 56430.0) * k4 - 0.18 * k5 + (2.0 / 55.0) * k6;
        }

        public static double Ts(Vector yk, Vector zk, double tolerance)
        {
            // For tolerance 1e-6 and a gap of 8e-6, (0.5e-6 / 8e-6)^0.25 = (1/16)^0.25 = 0.5,
            // which halves dt. A zero gap makes the ratio infinite, which Step accepts.
            double d = (zk - yk).Norm();
            return Math.Pow(0.5 * tolerance / d, 0.25);
        } 

        #endregion
    }
}
