using System;
using Physics.Units;
using Physics.Quantities;

namespace Physics
{
  ///<summary>
  ///Class for constant
  ///</summary>
  public class Constants
  {
//standardgravity
		public const Double StandardGravity = 9.80665; //m/s2 by definition

		public const Double StandardAtmosphere = 101325.0; //Pa
//speed of light
		public const Double SpeedOfLight = 299792458.0; //m/s by international definition
		/// <summary>
		/// Values from here on are measured rather than exact by definition; each is in the SI unit
		/// noted after it.
		/// </summary>
		public const Double NewtonianGravitation = 6.67428E-11; //Nm2/kg2
		public const Double Planck = 6.62606896E-34; //JHz
		public const Double ElectronRestMass = 9.10938291E-31; //kg
		public const Double ElementaryCharge = 1.602176565E-19; //As
		public const Double BohrRadius = 5.2917721092E-11; //m
  }

}
