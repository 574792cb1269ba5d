/*
 * Defines sealed operator classes that add, subtract, multiply or dot surface results holding
 * double, Vector3D or Tensor3D items, either with another surface or with a single value of the
 * item type. Each class only overrides TypedOperation, and each override makes one call to
 * Operations.ResultByItemBinaryOperation, passing the base operator's Sign, the two operands and a
 * lambda. The lambda chooses the arithmetic, and the generic type arguments choose which
 * Operations overload runs and what item type comes out. None of these classes declares fields, so
 * the only state in play is the inherited Sign.
 */
using Analytics.Operators;
using FEM.Core;
using Mathematics.LA;

namespace Analytics.FEM
{
	/// <summary>
	/// SURFACE - REAL/SCALAR ADD
	/// </summary>

	/// <summary>
	///  REAL OR SCALAR ADD SURFACE
	/// </summary>
	public sealed class RealScalarSurfaceAdd : GenericAddOperator<double, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
	{
		/// <summary>
		/// The three type arguments of GenericAddOperator fix this signature: a real first, a
		/// scalar surface second, and a scalar surface returned.
		/// </summary>
		protected override BaseSurfaceResult<double> TypedOperation(double operand1, BaseSurfaceResult<double> operand2)
		{
			// Sign is read from the base operator and handed to Operations unchanged; what it does
			// to the result is decided inside Operations, not in this class.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}

	/// <summary>
	/// VECTOR ADD SURFACE
	/// </summary>
	public sealed class VectorSurfaceAdd : SurfaceAdd<Vector3D>
	{
		/// <summary>
		/// SurfaceAdd takes only the item type, so it covers two surfaces of the same item type
		/// with a surface of that type as the result.
		/// </summary>
		protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			// The + used here is the operator that Vector3D defines, applied to one item from each
			// surface.
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}
	/// <summary>
	/// VECTOR ADD SURFACE
	/// </summary>
	public sealed class VectorSurfaceVectorAdd : GenericAddOperator<BaseSurfaceResult<Vector3D>, Vector3D, BaseSurfaceResult<Vector3D>>
	{
		/// <summary>
		/// A single Vector3D stands where a second surface would go, which selects the Operations
		/// overload that takes a plain value as its second operand.
		/// </summary>
		protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, Vector3D operand2)
		{
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}
	/// <summary>
	/// VECTOR ADD SURFACE
	/// </summary>
	public sealed class VectorVectorSurfaceAdd : GenericAddOperator<Vector3D, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
	{
		/// <summary>
		/// Mirror of VectorSurfaceVectorAdd with the plain vector on the left, so an expression
		/// with the vector written first also has a matching operator.
		/// </summary>
		protected override BaseSurfaceResult<Vector3D> TypedOperation(Vector3D operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}

	/// <summary>
	/// TENSOR ADD SURFACE
	/// </summary>
	public sealed class TensorSurfaceAdd : SurfaceAdd<Mathematics.LA.Tensor3D>
	{
		/// <summary>
		/// Mathematics.LA.Tensor3D in the base type and Tensor3D in the signature name the same
		/// type through the using directive.
		/// </summary>
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, BaseSurfaceResult<Tensor3D> operand2)
		{
			// Tensor3D supplies its own + operator, so this lambda adds two tensors rather than
			// numbers.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}
	/// <summary>
	/// TENSOR ADD SURFACE
	/// </summary>
	public sealed class TensorSurfaceTensorAdd : GenericAddOperator<BaseSurfaceResult<Tensor3D>, Tensor3D, BaseSurfaceResult<Tensor3D>>
	{
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, Tensor3D operand2)
		{
			// The single tensor is the second operand here, so it is passed after the surface.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}
	/// <summary>
	/// TENSOR ADD SURFACE
	/// </summary>
	public sealed class TensorTensorSurfaceAdd : GenericAddOperator<Tensor3D, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
	{
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(Tensor3D operand1, BaseSurfaceResult<Tensor3D> operand2)
		{
			// Same addition as TensorSurfaceTensorAdd, but with the tensor as the first operand.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 + x2);
			return result;
		}
	}


	/// <summary>
	/// SURFACE - SCALAR SUBTRACT
	/// </summary>
	/// <summary>
	/// SCALAR SUBTRACT SURFACE
	/// </summary>
	public sealed class ScalarSurfaceSubtract : SurfaceSubtract<double>
	{
		/// <summary>
		/// Unlike addition, subtraction depends on order: this gives operand1's item minus
		/// operand2's item, not the reverse.
		/// </summary>
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, BaseSurfaceResult<double> operand2)
		{
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	/// SCALAR SUBTRACT SURFACE
	/// </summary>
	public sealed class ScalarSurfaceRealSubtract : GenericSubtractOperator<BaseSurfaceResult<double>, double, BaseSurfaceResult<double>>
	{
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, double operand2)
		{
			// Surface first, real second: with an item of 3 and a real of 10, x1 - x2 gives 3 - 10
			// = -7.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	/// SCALAR SUBTRACT SURFACE
	/// </summary>
	public sealed class RealScalarSurfaceSubtract : GenericSubtractOperator<double, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
	{
		protected override BaseSurfaceResult<double> TypedOperation(double operand1, BaseSurfaceResult<double> operand2)
		{
			// Real first, surface second: with the same item 3 and real 10, x1 - x2 gives 10 - 3 =
			// 7. This is why this class and ScalarSurfaceRealSubtract can't replace each other.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}

	/// <summary>
	///  VECTOR SUBTRACT SURFACE
	/// </summary>
	public sealed class VectorSurfaceSubtract : SurfaceSubtract<Vector3D>
	{
		protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			// Uses the - operator that Vector3D defines, applied to one item from each surface.
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	///  VECTOR SUBTRACT SURFACE
	/// </summary>
	public sealed class VectorSurfaceVectorSubtract : GenericSubtractOperator<BaseSurfaceResult<Vector3D>, Vector3D, BaseSurfaceResult<Vector3D>>
	{
		protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, Vector3D operand2)
		{
			// The vector is the right-hand side, so it is subtracted from the surface's items.
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	/// VECTOR SUBTRACT SURFACE
	/// </summary>
	public sealed class VectorVectorSurfaceSubtract : GenericSubtractOperator<Vector3D, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
	{
		protected override BaseSurfaceResult<Vector3D> TypedOperation(Vector3D operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			// The vector is the left-hand side, so the surface's items are subtracted from it.
			// Swapping this class with VectorSurfaceVectorSubtract flips the sign of the result.
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}

	/// <summary>
	/// TENSOR SUBTRACT SURFACE
	/// </summary>
	public sealed class TensorSurfaceSubtract : SurfaceSubtract<Mathematics.LA.Tensor3D>
	{
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, BaseSurfaceResult<Tensor3D> operand2)
		{
			// Tensor3D supplies the - operator used here.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	/// TENSOR SUBTRACT SURFACE
	/// </summary>
	public sealed class TensorSurfaceTensorSubtract : GenericSubtractOperator<BaseSurfaceResult<Tensor3D>, Tensor3D, BaseSurfaceResult<Tensor3D>>
	{
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, Tensor3D operand2)
		{
			// The single tensor is subtracted from the surface's items, as x2 in x1 - x2.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}
	/// <summary>
	/// TENSOR SUBTRACT SURFACE
	/// </summary>
	public sealed class TensorTensorSurfaceSubtract : GenericSubtractOperator<Tensor3D, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
	{
		protected override BaseSurfaceResult<Tensor3D> TypedOperation(Tensor3D operand1, BaseSurfaceResult<Tensor3D> operand2)
		{
			// The surface's items are subtracted from the single tensor, which is x1 here.
			BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(this.Sign, operand1, operand2, (x1, x2) => x1 - x2);
			return result;
		}
	}



	/// <summary>
	/// SURFACE - SCALAR MULTIPLY
	/// </summary>

	/// <summary>
	/// SCALAR MULTIPLY SURFACE
	/// </summary>
	public sealed class ScalarSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<double>, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
	{
		/// <summary>
		/// Built on GenericMultiplyOperator with all three type arguments the same scalar surface
		/// type, rather than on a surface-only base type as the add and subtract classes are.
		/// </summary>
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, BaseSurfaceResult<double> operand2)
		{
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}
	/// <summary>
	/// SCALAR MULTIPLY SURFACE
	/// </summary>
	public sealed class ScalarSurfaceRealMultiply : GenericMultiplyOperator<BaseSurfaceResult<double>, double, BaseSurfaceResult<double>>
	{
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, double operand2)
		{
			// Scales by a real: an item of 2.5 times a real of 4 gives 10.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}
	/// <summary>
	/// SCALAR MULTIPLY SURFACE
	/// </summary>
	public sealed class RealScalarSurfaceMultiply : GenericMultiplyOperator<double, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
	{
		protected override BaseSurfaceResult<double> TypedOperation(double operand1, BaseSurfaceResult<double> operand2)
		{
			// Multiplication of doubles gives the same value in either order, so this matches
			// ScalarSurfaceRealMultiply apart from which operand is the real.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}

	/// <summary>
	/// MULTIPLIES TWO SURFACES POINTWISE ... MAKE SURE THE PARTITIONS ARE THE SAME OTHERWISE THIS DOES NOT WORK RIGHT
	/// </summary>
	public sealed class VectorSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
	{
		/// <summary>
		/// The summary's warning applies: both surfaces must share a partition. The * here is
		/// whatever Vector3D defines for two vectors, not a scalar scaling.
		/// </summary>
		protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			// Item type, result item type and operand types are all Vector3D, so the result is
			// again a vector surface.
			BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}
	/// <summary>
	/// MULTIPLIES VECTOR BY THE SURFACE
	/// </summary>
	public sealed class VectorSurfaceVectorMultiply : GenericMultiplyOperator<BaseSurfaceResult<Vector3D>, Vector3D, BaseSurfaceResult<Vector3D>>
	{
		protected override BaseSurfaceResult<Mathematics.LA.Vector3D> TypedOperation(BaseSurfaceResult<Mathematics.LA.Vector3D> operand1, Mathematics.LA.Vector3D operand2)
		{
			// The single Vector3D is the right operand of Vector3D's * operator.
			BaseSurfaceResult<Mathematics.LA.Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}
	/// <summary>
	/// MULTIPLIES VECTOR BY THE SURFACE
	/// </summary>
	public sealed class VectorVectorSurfaceMultiply : GenericMultiplyOperator<Vector3D, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
	{
		protected override BaseSurfaceResult<Mathematics.LA.Vector3D> TypedOperation(Mathematics.LA.Vector3D operand1, BaseSurfaceResult<Mathematics.LA.Vector3D> operand2)
		{
			// The single Vector3D is the left operand here. Whether this equals the swapped form
			// depends on how Vector3D defines *.
			BaseSurfaceResult<Mathematics.LA.Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, Vector3D>(this.Sign, operand1, operand2, (x1, x2) => x1 * x2);
			return result;
		}
	}

	/// <summary>
	/// DOT SURFACE
	/// </summary>
	public sealed class VectorSurfaceDot : GenericDotOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<double>>
	{
		/// <summary>
		/// Dot changes the item type: the third type argument is double, so two vector surfaces
		/// give a scalar surface.
		/// </summary>
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<Mathematics.LA.Vector3D> operand1, BaseSurfaceResult<Vector3D> operand2)
		{
			// The lambda returns Vector3D.Dot's double, which matches the double result item type
			// named in the generic arguments.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, double>(this.Sign, operand1, operand2, (x1, x2) => Vector3D.Dot(x1, x2));
			return result;
		}
	}
	/// <summary>
	/// DOT SURFACE - 
	/// </summary>
	public sealed class VectorSurfaceVectorDot : GenericDotOperator<BaseSurfaceResult<Vector3D>, Vector3D, BaseSurfaceResult<double>>
	{
		protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<Mathematics.LA.Vector3D> operand1, Mathematics.LA.Vector3D operand2)
		{
			// One fixed vector is dotted with the surface's vectors, again giving a scalar
			// surface.
			BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, double>(this.Sign, operand1, operand2, (x1, x2) => Vector3D.Dot(x1, x2));
			return result;
		}
	}
}
