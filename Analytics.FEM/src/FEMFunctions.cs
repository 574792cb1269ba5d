using Mathematics.LA;
using Analytics.Functions;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    #region Base Functions

    /// <summary>
    /// Surface result function using FEM results.
    /// </summary>
    public abstract class FEMSimpleFunction : GenericSimpleFunction<ElementResult, ElementResult>
    { }

    /// <summary>
    /// Surface result parametric function using FEM results.
    /// </summary>
    public abstract class FEMParametricFunction<P> : GenericParametricFunction<P, ElementResult, ElementResult>
    { }

    /// <summary>
    /// Surface operation between two surface results. One-to-one data operation.
    /// </summary>
    public abstract class SimpleSurfaceFunction<D, R> : FEMSimpleFunction
    {
        protected abstract Unary<D, R> Operation();

        protected override ElementResult Func(ElementResult x)
        {
            // The cast throws if the incoming result does not hold data of type D.
            var x_ = (BaseSurfaceResult<D>)x;
            // Name is passed as the operation name, so outputs are named like "sin" followed by
            // the source name.
            var r = Operations.ResultByItemUnaryOperation(Name, x_, Operation());
            return r;
        }
    }

    /// <summary>
    /// Surface operation between two surface results using real parameter in operation. One-to-one data operation.
    /// </summary>
    public abstract class ParametricSurfaceFunction<P, D, R> : FEMParametricFunction<P>
    {
        protected abstract Parametric<P, D, R> Operation();

        protected override ElementResult Func(P p, ElementResult x)
        {
            // The cast throws for a result whose data type is not D.
            var x_ = (BaseSurfaceResult<D>)x;
            // The parameter comes first, so it is applied to every item of the surface result.
            var r = Operations.ResultByItemParametricOperation(Name, p, x_, Operation());
            return r;
        }
    }

    #endregion

    #region Scalar Surface Functions

    /// <summary>
    /// Scalar surface function for functions with reals operands.
    /// </summary>
    public abstract class ScalarSurfaceFunction : SimpleSurfaceFunction<double, double>
    { }

    /// <summary>
    /// Scalar surface function for functions with real parameter and reals operands.
    /// </summary>
    public abstract class ParametricRealScalarSurfaceFunction : ParametricSurfaceFunction<double, double, double>
    { }

    /// <summary>
    /// Sine function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceSine : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Sin(x);

        protected override string GetName() => "sin";
    }

    /// <summary>
    /// Cosine function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceCosine : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Cos(x);

        protected override string GetName() => "cos";
    }

    /// <summary>
    /// Tangent function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceTangent : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Tan(x);

        protected override string GetName() => "tan";
    }

    /// <summary>
    /// Cotangent function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceCotangent : ScalarSurfaceFunction
    {
        /// <summary>
        /// Cotangent is undefined where the sine is zero, for example at x = 0.
        /// </summary>
        protected override Unary<double, double> Operation() => (x) => Mathematics.Functions.Cotan(x);

        protected override string GetName() => "cotan";
    }

    /// <summary>
    /// Hyperbolic sine function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceHyperbolicSine : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Sinh(x);

        protected override string GetName() => "sinh";
    }

    /// <summary>
    /// Hyperbolic cosine function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceHyperbolicCosine : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Cosh(x);

        protected override string GetName() => "cosh";
    }

    /// <summary>
    /// Hyperbolic tangent function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceHyperbolicTangent : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Tanh(x);

        protected override string GetName() => "tanh";
    }

    /// <summary>
    /// Hyperbolic cotangent function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceHyperbolicCotangent : ScalarSurfaceFunction
    {
        /// <summary>
        /// Hyperbolic cotangent is undefined at x = 0.
        /// </summary>
        protected override Unary<double, double> Operation() => (x) => Mathematics.Functions.Coth(x);

        protected override string GetName() => "coth";
    }

    /// <summary>
    /// Exponent function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceExponent : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => System.Math.Exp(x);

        protected override string GetName() => Symbols.Exponent;
    }

    /// <summary>
    /// Natural logarithm function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceNaturalLogarithm : ScalarSurfaceFunction
    {
        /// <summary>
        /// By .NET rules zero gives negative infinity and negative input gives NaN, item by item.
        /// </summary>
        protected override Unary<double, double> Operation() => (x) => System.Math.Log(x);

        protected override string GetName() => Symbols.NaturalLogarithm;
    }

    /// <summary>
    /// Decimal logarithm function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceDecimalLogarithm : ScalarSurfaceFunction
    {
        /// <summary>
        /// Same domain as the natural logarithm: zero gives negative infinity and negatives give
        /// NaN.
        /// </summary>
        protected override Unary<double, double> Operation() => (x) => System.Math.Log10(x);

        protected override string GetName() => "lg";
    }

    /// <summary>
    /// Binary logarithm function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class SurfaceBinaryLogarithm : ScalarSurfaceFunction
    {
        protected override Unary<double, double> Operation() => (x) => Mathematics.Functions.Log2(x);

        protected override string GetName() => "lb";
    }

    /// <summary>
    /// Real logarithm function for one scalar <see cref="Mathematics.LA.SurfaceResult">surface result</see>.
    /// </summary>
    public sealed class RealSurfaceLogarithm : ParametricRealScalarSurfaceFunction
    {
        /// <summary>
        /// p is the base and x the argument, so p = 2 and x = 8 give 3.
        /// </summary>
        protected override Parametric<double, double, double> Operation() => (p,x) => System.Math.Log(x, p);

        protected override string GetName() => "log";
    }

    #endregion

    #region Result Functions

    /// <summary>
    /// Surface result function for creating normal vectors.
    /// </summary>
    public abstract class SurfaceNormalsFunction<D> : GenericSimpleFunction<BaseSurfaceResult<D>, BaseSurfaceResult<Mathematics.LA.Vector3D>>
    {
        protected override string GetName() => "Normals";

        protected override BaseSurfaceResult<Mathematics.LA.Vector3D> Func(BaseSurfaceResult<D> x)
        {
            // Normals come from the element assembly; the source data values are ignored.
            var r = Operations.ExtractNormals(Name, x);
            return r;
        }
    }

    /// <summary>
    /// Surface normals result function for <see cref="Mathematics.LA.SurfaceResult">scalar surface result</see>.
    /// </summary>
    public sealed class ScalarSurfaceNormalsFunction : SurfaceNormalsFunction<double>
    { }

    /// <summary>
    /// Surface normals result function for <see cref="Mathematics.LA.SurfaceResult">vector surface result</see>.
    /// </summary>
    public sealed class VectorSurfaceNormalsFunction : SurfaceNormalsFunction<Mathematics.LA.Vector3D>
    { }

    /// <summary>
    /// Surface normals result function for <see cref="Mathematics.LA.SurfaceResult">tensor surface result</see>.
    /// </summary>
    public sealed class TensorSurfaceNormalsFunction : SurfaceNormalsFunction<Mathematics.LA.Tensor3D>
    { }

    /// <summary>
    /// Surface result function for deforming surface result using for copy target result and vector nodes geometry picker.
    /// </summary>
    public abstract class SurfaceDeformFunction<D> : GenericParametricFunction<BaseSurfaceResult<Mathematics.LA.Vector3D>, BaseSurfaceResult<D>, BaseSurfaceResult<D>>
    {
        protected override string GetName() => "Deform";

        protected override BaseSurfaceResult<D> Func(BaseSurfaceResult<Mathematics.LA.Vector3D> p, BaseSurfaceResult<D> x)
        {
            // Each node moves by its vector from p, for example node (1,0,0) with vector (0,0,2)
            // becomes (1,0,2).
            var r = Operations.ResultGeometryChangeOperation(Name, p, x,
                (px, xx) => xx + px,
                null);
            return r; 
        }
    }

    /// <summary>
    /// Surface deform function for <see cref="Mathematics.LA.SurfaceResult">scalar surface result</see>.
    /// </summary>
    public sealed class ScalarSurfaceDeformFunction : SurfaceDeformFunction<double>
    { }

    /// <summary>
    /// Surface deform function for <see cref="Mathematics.LA.VectorSurfaceResult">vector surface result</see>.
    /// </summary>
    public sealed class VectorSurfaceDeformFunction : SurfaceDeformFunction<Mathematics.LA.Vector3D>
    { }

    /// <summary>
    /// Surface deform function for <see cref="Mathematics.LA.TensorSurfaceResult">tensor surface result</see>.
    /// </summary>
    public sealed class TensorSurfaceDeformFunction : SurfaceDeformFunction<Mathematics.LA.Tensor3D>
    { }

    #endregion

    #region Basic Operators

    /// <summary>
    /// Base operator for adding <see cref="BaseSurfaceResult{D}.Data">results data</see>.
    /// </summary>
    public abstract class SurfaceAdd<D> : GenericAddOperator<BaseSurfaceResult<D>, BaseSurfaceResult<D>, BaseSurfaceResult<D>>
    { }

    /// <summary>
    /// Base operator for subtracting
    /// </summary>
    public abstract class SurfaceSubtract<D> : GenericSubtractOperator<BaseSurfaceResult<D>, BaseSurfaceResult<D>, BaseSurfaceResult<D>>
    { }

    /// <summary>
    /// Operator for adding two scalar <see cref="BaseSurfaceResult{D}.Data">surface results</see>.
    /// </summary>
    public sealed class ScalarSurfaceAdd : SurfaceAdd<double>
    {
        protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, BaseSurfaceResult<double> operand2)
        {
            // Sign serves as the operation name; the binary overload joins the two source names
            // and does not use it.
            var r = Operations.ResultByItemBinaryOperation(Sign, operand1, operand2, (x1, x2) => x1 + x2);
            return r;
        }
    }

    /// <summary>
    /// Operator for adding real number to scalar <see cref="BaseSurfaceResult{D}.Data">surface result</see>.
    /// </summary>
    public sealed class ScalarSurfaceRealAdd : GenericAddOperator<BaseSurfaceResult<double>, double, BaseSurfaceResult<double>>
    {
        protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, double operand2)
        {
            // The number is added to every item, for example items 1 and 2 plus 0.5 give 1.5 and
            // 2.5.
            var r = Operations.ResultByItemBinaryOperation(Sign, operand1, operand2, (x1, x2) => x1 + x2);
            return r;
        }
    }

    #endregion
}
