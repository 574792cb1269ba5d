/*
 * Binary unit prefix: Prefix gives "Pi", Symbol gives "Pebi", and Value gives the factor 2^50.
 */
namespace Physics
{
  public sealed class Pebi : Physics.UnitPrefix
  {
    #region methods
    public override string Prefix()
    {
      return "Pi";
    }

    public override string Symbol()
    {
      return "Pebi";
    }

    public override double Value()
    {
      return 1125899906842624;
    }
    #endregion //methods
  }
}
