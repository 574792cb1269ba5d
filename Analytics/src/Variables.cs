using System;
using System.Numerics;

namespace Analytics.Variables
{
    /// <summary>
    /// A named, mutable value holder; formulas read its current Value when evaluated.
    /// </summary>
    public abstract class Variable
    {
        /// <summary>The name formulas use.</summary>
        public string Name { get; set; }

        /// <summary>The value; a value whose type does not fit ValueType is refused with ArgumentTypeException.</summary>
        public object Value
        {
            get { return GetValue(); }
            set
            {
                Type t = ValueType;
                if (t != null && (value == null ? t.IsValueType : !Utilities.TypeCompatible(t, value.GetType())))
                    throw new ArgumentTypeException(t, value == null ? null : value.GetType());
                SetValue(value);
            }
        }

        /// <summary>The type of the values held; null when not known.</summary>
        public Type ValueType
        {
            get { return GetValueType(); }
        }

        /// <summary>The value of a variable made by name only.</summary>
        public virtual object Default()
        {
            return null;
        }

        protected abstract Type GetValueType();

        protected abstract object GetValue();

        protected abstract void SetValue(object value);

        public override string ToString()
        {
            return Name + " = " + Utilities.SafeToString(Value);
        }
    }

    /// <summary>
    /// A variable holding one value in the field data.
    /// </summary>
    public class ScalarVariable : Variable
    {
        protected object data;

        /// <summary>Creates the variable holding Default().</summary>
        public ScalarVariable(string name)
        {
            Name = name;
            data = Default();
        }

        /// <summary>Creates the variable holding the value.</summary>
        public ScalarVariable(string name, object value)
        {
            Name = name;
            data = value;
        }

        protected override Type GetValueType()
        {
            return null;
        }

        protected override object GetValue()
        {
            return data;
        }

        protected override void SetValue(object value)
        {
            data = value;
        }
    }

    /// <summary>A real variable.</summary>
    public class RealVariable : ScalarVariable
    {
        public RealVariable(string name) : base(name)
        {
        }

        public RealVariable(string name, double value) : base(name, value)
        {
        }

        public override object Default()
        {
            return 0.0;
        }

        protected override Type GetValueType()
        {
            return Types.RealType;
        }
    }

    /// <summary>A complex variable.</summary>
    public class ComplexVariable : ScalarVariable
    {
        public ComplexVariable(string name, Complex value) : base(name, value)
        {
        }

        public override object Default()
        {
            return Complex.Zero;
        }

        protected override Type GetValueType()
        {
            return Types.ComplexType;
        }
    }

    /// <summary>A boolean variable.</summary>
    public class BooleanVariable : ScalarVariable
    {
        public BooleanVariable(string name, bool value) : base(name, value)
        {
        }

        public override object Default()
        {
            return false;
        }

        protected override Type GetValueType()
        {
            return Types.BooleanType;
        }
    }

    /// <summary>A variable holding any object; its type is that of the value held.</summary>
    public class ObjectVariable : ScalarVariable
    {
        public ObjectVariable(string name, object value) : base(name, value)
        {
        }

        protected override Type GetValueType()
        {
            return data == null ? null : data.GetType();
        }
    }

    /// <summary>A real array variable.</summary>
    public class RealArrayVariable : ScalarVariable
    {
        public RealArrayVariable(string name, double[] value) : base(name, value)
        {
        }

        public override object Default()
        {
            return new double[0];
        }

        protected override Type GetValueType()
        {
            return Types.RealArrayType;
        }
    }

    /// <summary>A real matrix variable.</summary>
    public class RealMatrixVariable : ScalarVariable
    {
        public RealMatrixVariable(string name, double[,] value) : base(name, value)
        {
        }

        public override object Default()
        {
            return new double[0, 0];
        }

        protected override Type GetValueType()
        {
            return Types.RealMatrixType;
        }
    }
}
