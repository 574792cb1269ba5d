/*
 * Binary unit prefix: Prefix gives "Gi", Symbol gives "Gibi", and Value gives the factor 2^30.
 */
namespace Physics
{
  public sealed class Gibi : Physics.UnitPrefix
  {
    #region methods
    public override string Prefix()
    {
      return "Gi";
    }

    public override string Symbol()
    {
      return "Gibi";
    }

    public override double Value()
    {
      return 1073741824;
    }
    #endregion //methods
  }
}
