using System;
using Analytics.Syntactic;

namespace Analytics.Operators
{
    /// <summary>
    /// Root of the operator classes. A plug-in derives a sealed class from one of the generic families; the core finds it
    /// by reflection and picks it by the run-time types of the operands, in order.
    /// </summary>
    public abstract class Operator
    {
        /// <summary>The operation, fixed by the family.</summary>
        public abstract OperatorType Operation { get; }

        /// <summary>The sign of the operation.</summary>
        public string Sign
        {
            get { return Utilities.GetOperatorSign(Operation); }
        }

        /// <summary>The declared operand types, in order.</summary>
        public abstract Type[] OperandTypes { get; }

        /// <summary>The declared result type.</summary>
        public abstract Type ResultType { get; }

        /// <summary>Readable signature.</summary>
        public override string ToString()
        {
            string[] t = Array.ConvertAll(OperandTypes, Utilities.GetTypeName);
            return Utilities.GetTypeName(ResultType) + " = " + (t.Length == 1 ? Sign + t[0] : t[0] + " " + Sign + " " + t[1]);
        }
    }

    /// <summary>Operator of one operand.</summary>
    public abstract class UnaryOperator : Operator
    {
        /// <summary>Applies the operator.</summary>
        public abstract object Calculate(object operand);
    }

    /// <summary>Operator of two operands.</summary>
    public abstract class BinaryOperator : Operator
    {
        /// <summary>Applies the operator.</summary>
        public abstract object Calculate(object operand1, object operand2);
    }

    /// <summary>Typed unary operator.</summary>
    public abstract class GenericUnaryOperator<T, R> : UnaryOperator
    {
        public override Type[] OperandTypes
        {
            get { return new Type[] { typeof(T) }; }
        }

        public override Type ResultType
        {
            get { return typeof(R); }
        }

        public override object Calculate(object operand)
        {
            return TypedOperation((T)operand);
        }

        /// <summary>The operation on typed operands.</summary>
        protected abstract R TypedOperation(T operand);
    }

    /// <summary>Typed binary operator.</summary>
    public abstract class GenericBinaryOperator<T1, T2, R> : BinaryOperator
    {
        public override Type[] OperandTypes
        {
            get { return new Type[] { typeof(T1), typeof(T2) }; }
        }

        public override Type ResultType
        {
            get { return typeof(R); }
        }

        public override object Calculate(object operand1, object operand2)
        {
            return TypedOperation((T1)operand1, (T2)operand2);
        }

        /// <summary>The operation on typed operands.</summary>
        protected abstract R TypedOperation(T1 operand1, T2 operand2);
    }

    /// <summary>Prefix minus, -x.</summary>
    public abstract class GenericMinusOperator<T, R> : GenericUnaryOperator<T, R>
    {
        public override OperatorType Operation => OperatorType.Minus;
    }

    /// <summary>Prefix square root, √x.</summary>
    public abstract class GenericSquareRootOperator<T, R> : GenericUnaryOperator<T, R>
    {
        public override OperatorType Operation => OperatorType.Radical;
    }

    /// <summary>Prefix number, #x.</summary>
    public abstract class GenericNumberOperator<T, R> : GenericUnaryOperator<T, R>
    {
        public override OperatorType Operation => OperatorType.Number;
    }

    /// <summary>Prefix tilde, ~x.</summary>
    public abstract class GenericTildeOperator<T, R> : GenericUnaryOperator<T, R>
    {
        public override OperatorType Operation => OperatorType.Tilde;
    }

    /// <summary>Postfix apostrophe, x'.</summary>
    public abstract class GenericApostropheOperator<T, R> : GenericUnaryOperator<T, R>
    {
        public override OperatorType Operation => OperatorType.Apostrophe;
    }

    /// <summary>a + b.</summary>
    public abstract class GenericAddOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Add;
    }

    /// <summary>a - b.</summary>
    public abstract class GenericSubtractOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Subtract;
    }

    /// <summary>a * b.</summary>
    public abstract class GenericMultiplyOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Multiply;
    }

    /// <summary>a / b.</summary>
    public abstract class GenericDivideOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Divide;
    }

    /// <summary>a ^ b.</summary>
    public abstract class GenericPowerOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Power;
    }

    /// <summary>a • b (dot product; printed as the implicit product).</summary>
    public abstract class GenericDotOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Implicit;
    }

    /// <summary>a × b.</summary>
    public abstract class GenericCrossOperator<T1, T2, R> : GenericBinaryOperator<T1, T2, R>
    {
        public override OperatorType Operation => OperatorType.Cross;
    }

    /// <summary>a ≈ b.</summary>
    public abstract class GenericApproximatelyOperator<T1, T2> : GenericBinaryOperator<T1, T2, bool>
    {
        public override OperatorType Operation => OperatorType.Approximate;
    }
}
