/*
 * Binary unit prefix: Prefix gives "Mi", Symbol gives "Mebi", and Value gives the factor 2^20.
 */
namespace Physics
{
  public sealed class Mebi : Physics.UnitPrefix
  {
    #region methods
    public override string Prefix()
    {
      return "Mi";
    }

    public override string Symbol()
    {
      return "Mebi";
    }

    public override double Value()
    {
      return 1048576;
    }
    #endregion //methods
  }
}
