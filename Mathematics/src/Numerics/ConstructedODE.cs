/*
 * Lets a subclass supply its ODE and dimension through ConstructODE, which runs inside the base
 * constructor, before the subclass constructor body.
 */
namespace Mathematics.Numerics
{
    public abstract class ConstructedODE : ODEObject
    {
        #region Constructors

        public ConstructedODE()
        {
            _dimension = ConstructODE(ref _ode);
        }

        #endregion

        #region Protected Methods

        protected abstract int ConstructODE(ref ODE ode);

        #endregion
    }
}
