/*
 * A base WPF control for editing one value of a given type. Subclasses supply the type and the
 * get/set hooks, which otherwise throw NotSupportedException. Setting Value checks the type first
 * and then hands the value to SetValue. HasChanged only reports the protected flag. ValueWrapper
 * below just holds a single value of T.
 */
using System;
using System.Windows.Controls;
using Analytics;

namespace Components.WPF.Analytics
{
public class BaseVariableValueEditor : UserControl
{
protected bool haschanged;

protected virtual Type GetEditingType()
{
  throw new NotSupportedException();
}

protected virtual void SetValue(object x)
{
  throw new NotSupportedException();
}

protected virtual object GetValue()
{
  throw new NotSupportedException();
}

protected virtual void CheckType(object x)
{
  // A null value skips the check and always reaches SetValue. A non-null value whose type is
  // incompatible throws before SetValue runs.
  if (x != null)
  {
    Type t1 = x.GetType();
    Type t2 = this.EditingType;
    if (Utilities.TypeCompatible(t2, t1) == false)
      throw new ArgumentTypeException(t2, t1);
  }
}

  public BaseVariableValueEditor()
  {
    this.haschanged = false;
  }

  public Type EditingType
  {
    get
    {
      return this.GetEditingType();
    }
  }

  public object Value
  {
    get
    {
      return this.GetValue();
    }
    set
    {
      this.CheckType(value);
      this.SetValue(value);
    }
  }
  
  public bool HasChanged
  {
    get
    {
      return this.haschanged;
    }
  }
} // end of BaseVariableValueEditor class









	public class ValueWrapper<T>
	{
		private T _value;

		public T Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}




} // end of Components namespace
