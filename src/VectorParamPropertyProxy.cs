using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy of the vector property editor, its dimension dialog and its symbol editor. It wraps
	/// the vector parameter live: the two dimension ranges and the named symbol tables here, the
	/// value range, digits, resolution and unit in RangedParamPropertyProxy.
	/// </summary>
	public class VectorParamPropertyProxy : RangedParamPropertyProxy
	{
		private IVectorParameter valueIO;
		private NumericProxy dim1MinProxy;
		private NumericProxy dim1MaxProxy;
		private NumericProxy dim2MinProxy;
		private NumericProxy dim2MaxProxy;

		public VectorParamPropertyProxy(IVectorParameter argParameter) : base(argParameter)
		{
			this.valueIO = argParameter;
		}

		#region Values for the symbol editor
		public IQualifiedDoubleRange Range
		{
			get { return this.valueIO.Range; }
		}

		public IQualifiedDoubleRange Dimension1
		{
			get { return this.valueIO.Dimension1Range; }
		}

		public IQualifiedDoubleRange Dimension2
		{
			get { return this.valueIO.Dimension2Range; }
		}

		/// <summary>
		/// Names of the symbol tables, in order.
		/// </summary>
		public IDescriptorSet Values
		{
			get { return this.valueIO.Values; }
		}

		/// <summary>
		/// The table of a symbol. A name that has no table yet (a new row) gives an empty table.
		/// </summary>
		public QualifiedDoubleTable GetValue(IDescriptor name)
		{
			if (Find(name) == null)
			{
				return new QualifiedDoubleTable(new double[] { }, Qualify(0.0));
			}
			return this.valueIO.GetTable(name);
		}

		public void SetValue(IDescriptor name, QualifiedDoubleTable value)
		{
			this.valueIO.SetTable(name, value);
		}

		/// <summary>
		/// Renames a symbol; the parameter refuses an empty name or the name of another symbol.
		/// </summary>
		public void Rename(IDescriptor oldName, IDescriptor newName)
		{
			this.valueIO.RenameTable(oldName, newName);
		}

		/// <summary>
		/// Adds a table under a new name; the parameter refuses an empty name or a name in use.
		/// </summary>
		public void AddValue(IDescriptor name)
		{
			this.valueIO.AddTable(name);
		}

		public void RemoveValue(IDescriptor name)
		{
			this.valueIO.RemoveTable(name);
		}

		public void MoveTo(IDescriptor name, int index)
		{
			this.valueIO.MoveTable(name, index);
		}
		#endregion

		#region Field proxies of the dimension dialog
		public INumericProxy Dim1MinProxy
		{
			get
			{
				if (this.dim1MinProxy == null)
				{
					this.dim1MinProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetDim1Min),
						new NumericProxy.GetValueMethod(GetDim1Min),
						null, null, null, null);
				}
				return this.dim1MinProxy;
			}
		}

		public INumericProxy Dim1MaxProxy
		{
			get
			{
				if (this.dim1MaxProxy == null)
				{
					this.dim1MaxProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetDim1Max),
						new NumericProxy.GetValueMethod(GetDim1Max),
						null, null, null, null);
				}
				return this.dim1MaxProxy;
			}
		}

		public INumericProxy Dim2MinProxy
		{
			get
			{
				if (this.dim2MinProxy == null)
				{
					this.dim2MinProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetDim2Min),
						new NumericProxy.GetValueMethod(GetDim2Min),
						null, null, null, null);
				}
				return this.dim2MinProxy;
			}
		}

		public INumericProxy Dim2MaxProxy
		{
			get
			{
				if (this.dim2MaxProxy == null)
				{
					this.dim2MaxProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetDim2Max),
						new NumericProxy.GetValueMethod(GetDim2Max),
						null, null, null, null);
				}
				return this.dim2MaxProxy;
			}
		}
		#endregion

		#region Accessors
		private IQualifiedDouble GetDim1Min()
		{
			return new IntegralQualifiedDouble(this.valueIO.Dimension1Range.Min.Value);
		}

		private void SetDim1Min(IQualifiedDouble value)
		{
			SetDimensionMin(this.valueIO.Dimension1Range, value);
		}

		private IQualifiedDouble GetDim1Max()
		{
			return new IntegralQualifiedDouble(this.valueIO.Dimension1Range.Max.Value);
		}

		private void SetDim1Max(IQualifiedDouble value)
		{
			SetDimensionMax(this.valueIO.Dimension1Range, value);
		}

		private IQualifiedDouble GetDim2Min()
		{
			return new IntegralQualifiedDouble(this.valueIO.Dimension2Range.Min.Value);
		}

		private void SetDim2Min(IQualifiedDouble value)
		{
			SetDimensionMin(this.valueIO.Dimension2Range, value);
		}

		private IQualifiedDouble GetDim2Max()
		{
			return new IntegralQualifiedDouble(this.valueIO.Dimension2Range.Max.Value);
		}

		private void SetDim2Max(IQualifiedDouble value)
		{
			SetDimensionMax(this.valueIO.Dimension2Range, value);
		}

		/// <summary>
		/// Dimension limits are whole, not negative, and the minimum must not pass the maximum.
		/// </summary>
		private static void SetDimensionMin(IQualifiedDoubleRange range, IQualifiedDouble value)
		{
			IntegralQualifiedDouble min = new IntegralQualifiedDouble(value.Value);
			if (min.Value < 0)
			{
				throw new NlsException("A dimension must not be negative.");
			}
			if (min.Value > range.Max.Value)
			{
				throw new NlsException("Min must not be greater than Max.");
			}
			range.Min = min;
		}

		private static void SetDimensionMax(IQualifiedDoubleRange range, IQualifiedDouble value)
		{
			IntegralQualifiedDouble max = new IntegralQualifiedDouble(value.Value);
			if (max.Value < 0)
			{
				throw new NlsException("A dimension must not be negative.");
			}
			if (max.Value < range.Min.Value)
			{
				throw new NlsException("Max must not be less than Min.");
			}
			range.Max = max;
		}

		private IDescriptor Find(IDescriptor name)
		{
			return DescriptorFinder.Find(name.Name, this.valueIO.Values);
		}
		#endregion
	}
}
