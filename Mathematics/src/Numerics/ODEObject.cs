/*
 * Adapts a stored ODE and a fixed dimension to ODESystem, with Evaluate calling the ODE's Invoke.
 */
namespace Mathematics.Numerics
{
    public class ODEObject : ODESystem
    {
        #region Constructors

        public ODEObject(int dim, ODE ode) 
        {
            _dimension = dim;
            _ode = ode;
        }

        #endregion

        #region Protected Members

        protected ODE _ode;

        protected int _dimension;

        protected override int GetDimension()
        {
 	        return _dimension;
        }

        /// <summary>
        /// Leaves _ode unset and _dimension at 0 so a subclass constructor can fill both; Evaluate
        /// needs _ode set first.
        /// </summary>
        protected ODEObject() { }

        #endregion

        #region Public Methods

        public override double[] Evaluate(double t, double[] y)
        {
 	        return _ode.Invoke(t, y);
        }

        #endregion

        #region Properties

        public ODE ODE
        {
            get { return _ode; }
        }

        #endregion
    }
}
