/*
 * Mass units, each given by a single factor (the mass in kilograms of one unit) together with
 * display names and a symbol. The electron mass reads its factor from Constants; the others use
 * literals.
 */
namespace Physics.Units
{
    public sealed class AtomicMass : MassUnit
    {
        protected override double GetFactor()
        {
            // 1.6605373e-27 kg per atomic mass unit.
            return 1.6605373e-27;
        }

        protected override string GetName()
        {
            return "Atomic mass unit";
        }

        protected override string GetPlural()
        {
            return "Atomic mass units";
        }

        protected override string GetSymbol()
        {
            return "AMU";
        }
    }

    public sealed class ElectronMass: MassUnit
    {
        protected override string GetName()
        {
            return "Electron rest mass";
        }

        protected override string GetPlural()
        {
            return "Electrons rest mass";
        }

        protected override string GetSymbol()
        {
            return "m_0";
        }

        protected override double GetFactor()
        {
            // The factor comes from the shared constant, so it tracks Constants.ElectronRestMass.
            return Physics.Constants.ElectronRestMass;
        }
    }

    public sealed class ElectronVolt: MassUnit
    {
        protected override double GetFactor()
        {
            // Electronvolt as a mass, that is energy over c squared: 1 eV/c^2 ≈ 1.7826e-36 kg.
            return 1.7826e-36;
        }

        protected override string GetName()
        {
            return "Electronvolt";
        }

        protected override string GetPlural()
        {
            return "Electronvolts";
        }

        protected override string GetSymbol()
        {
            return "eV";
        }
    }

    public sealed class Carat : MassUnit
    {
        protected override string GetName()
        {
            return "Carat";
        }

        protected override string GetPlural()
        {
            return "Carat";
        }

        protected override string GetSymbol()
        {
            return "ct";
        }

        protected override double GetFactor()
        {
            // 0.0002 kg, which is 200 mg per carat.
            return 0.0002;
        }
    }

    public sealed class Karat : MassUnit
    {
        protected override double GetFactor()
        {
            // About 0.2052 g per unit, slightly above the 0.2 g of Carat. Of what this class
            // returns, only the factor and the symbol kt differ from Carat.
            return 0.000205196548333;
        }
        
        protected override string GetName()
        {
            return "Carat";
        }

        protected override string GetPlural()
        {
            return "Carat";
        }

        protected override string GetSymbol()
        {
            return "kt";
        }
    }
}
