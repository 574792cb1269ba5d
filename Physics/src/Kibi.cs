/*
 * Binary unit prefix: Prefix gives "Ki", Symbol gives "Kibi", and Value gives the factor 2^10.
 */
namespace Physics
{
  public sealed class Kibi : Physics.UnitPrefix
  {
    #region methods
    public override string Prefix()
    {
      return "Ki";
    }

    public override string Symbol()
    {
      return "Kibi";
    }

    public override double Value()
    {
      return 1024;
    }
    #endregion //methods
  }
}
