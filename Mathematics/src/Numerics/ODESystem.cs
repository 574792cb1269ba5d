/*
 * Base for right-hand sides y' = f(t, y): subclasses return the derivative vector for a time and
 * state, and report their size through GetDimension, which Dimension reads on every access.
 */
namespace Mathematics.Numerics
{
    public abstract class ODESystem
    {
        #region Constructors

        protected ODESystem() { }

        #endregion

        #region Public Methods

        protected abstract int GetDimension();

        public abstract double[] Evaluate(double t, double[] y);

        public virtual string Print()
        {
            return "ODE system";
        }

        #endregion

        #region Properties

        public int Dimension
        {
            get { return GetDimension(); }
        }

        #endregion
    }
}
