using Analytics.FEM;
using Analytics.Variables;

namespace FEMPOSTPRO
{
    /// <summary>
    /// A variable as shown in FEMCALC's variable tree; the XAML picks its template by the subclass.
    /// </summary>
    public class BaseVariableViewModel
    {
        private readonly Variable data;

        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public BaseVariableViewModel(Variable v)
        {
            this.data = v;
        }

        /// <summary>
        /// The wrapped variable, the one the translator holds.
        /// </summary>
        public Variable Data { get { return this.data; } }

        /// <summary>
        /// The variable's name.
        /// </summary>
        public string Name { get { return this.data.Name; } }

        /// <summary>
        /// The variable's value.
        /// </summary>
        public object Value { get { return this.data.Value; } }
    }

    /// <summary>
    /// A variable holding a bool.
    /// </summary>
    public class BooleanVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public BooleanVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a double.
    /// </summary>
    public class RealVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public RealVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a complex number.
    /// </summary>
    public class ComplexVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public ComplexVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a unit.
    /// </summary>
    public class UnitVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public UnitVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a physical scalar value.
    /// </summary>
    public class PhysicalValueVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public PhysicalValueVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a Vector3D.
    /// </summary>
    public class VectorVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public VectorVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding a Tensor3D.
    /// </summary>
    public class TensorVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public TensorVariableViewModel(Variable v) : base(v) { }
    }

    /// <summary>
    /// A variable holding an FEM element result.
    /// </summary>
    public class ResultVariableViewModel : BaseVariableViewModel
    {
        /// <summary>
        /// Wraps the variable.
        /// </summary>
        public ResultVariableViewModel(BaseResultVariable v) : base(v) { }
    }

    /// <summary>
    /// Drag payload meaning "a new variable"; dropped on the variables it becomes a real variable set to 0.
    /// </summary>
    public class NewItemAction
    {
    }
}
