/*
 * Binary unit prefix: Prefix gives "Ti", Symbol gives "Tebi", and Value gives the factor 2^40.
 */
namespace Physics
{
  public sealed class Tebi : Physics.UnitPrefix
  {
    #region methods
    public override string Prefix()
    {
      return "Ti";
    }

    public override string Symbol()
    {
      return "Tebi";
    }

    public override double Value()
    {
      return 1099511627776;
    }
    #endregion //methods
  }
}
