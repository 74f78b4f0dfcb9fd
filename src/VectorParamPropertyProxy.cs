using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy of the vector property editor, its dimension dialog and its symbol editor. It wraps
	/// the vector parameter live: the value range, digits, resolution and unit, the two dimension
	/// ranges, and the named symbol tables.
	/// </summary>
	public class VectorParamPropertyProxy : ParamPropertyProxy
	{
		private IVectorParameter valueIO;
		private NumericProxy minProxy;
		private NumericProxy maxProxy;
		private NumericProxy digitsProxy;
		private NumericProxy resolutionProxy;
		private DescriptorProxy unitProxy;
		private NumericProxy dim1MinProxy;
		private NumericProxy dim1MaxProxy;
		private NumericProxy dim2MinProxy;
		private NumericProxy dim2MaxProxy;

		public VectorParamPropertyProxy(IVectorParameter argParameter) : base(argParameter)
		{
			this.valueIO = argParameter;
		}

		#region Values for the symbol editor
		public PhysicalUnit Unit
		{
			get { return this.valueIO.Unit; }
		}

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

		#region Field proxies of the property editor
		public INumericProxy MinProxy
		{
			get
			{
				if (this.minProxy == null)
				{
					this.minProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetMin),
						new NumericProxy.GetValueMethod(GetMin),
						null, null, null,
						new NumericProxy.GettingUnitMethod(GetUnitText));
				}
				return this.minProxy;
			}
		}

		public INumericProxy MaxProxy
		{
			get
			{
				if (this.maxProxy == null)
				{
					this.maxProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetMax),
						new NumericProxy.GetValueMethod(GetMax),
						null, null, null,
						new NumericProxy.GettingUnitMethod(GetUnitText));
				}
				return this.maxProxy;
			}
		}

		public INumericProxy DigitsProxy
		{
			get
			{
				if (this.digitsProxy == null)
				{
					this.digitsProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetDigits),
						new NumericProxy.GetValueMethod(GetDigits),
						null, null, null, null);
				}
				return this.digitsProxy;
			}
		}

		public INumericProxy ResolutionProxy
		{
			get
			{
				if (this.resolutionProxy == null)
				{
					this.resolutionProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetResolution),
						new NumericProxy.GetValueMethod(GetResolution),
						null, null, null,
						new NumericProxy.GettingUnitMethod(GetUnitText));
				}
				return this.resolutionProxy;
			}
		}

		public IDescriptorProxy UnitProxy
		{
			get
			{
				if (this.unitProxy == null)
				{
					this.unitProxy = new DescriptorProxy(
						new DescriptorProxy.SetValueMethod(SetUnitValue),
						new DescriptorProxy.GetValueMethod(GetUnitValue),
						new DescriptorProxy.SetScriptMethod(SetUnitScript),
						null,
						new DescriptorProxy.EnumeratingMethod(EnumUnit));
				}
				return this.unitProxy;
			}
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
		/// <summary>
		/// Min and Max are shown with the parameter's digits and resolution.
		/// </summary>
		private IQualifiedDouble GetMin()
		{
			return Qualify(this.valueIO.Range.Min.Value);
		}

		/// <summary>
		/// A minimum above the maximum is refused, so the range stays ordered.
		/// </summary>
		private void SetMin(IQualifiedDouble value)
		{
			if (value.Value > this.valueIO.Range.Max.Value)
			{
				throw new NlsException("Min must not be greater than Max.");
			}
			this.valueIO.Range.Min = Qualify(value.Value);
		}

		private IQualifiedDouble GetMax()
		{
			return Qualify(this.valueIO.Range.Max.Value);
		}

		private void SetMax(IQualifiedDouble value)
		{
			if (value.Value < this.valueIO.Range.Min.Value)
			{
				throw new NlsException("Max must not be less than Min.");
			}
			this.valueIO.Range.Max = Qualify(value.Value);
		}

		private IQualifiedDouble GetDigits()
		{
			return new IntegralQualifiedDouble(this.valueIO.Digits);
		}

		/// <summary>
		/// Digits are whole numbers; the parameter refuses a count it cannot show.
		/// </summary>
		private void SetDigits(IQualifiedDouble value)
		{
			this.valueIO.Digits = (int)System.Math.Round(value.Value);
		}

		private IQualifiedDouble GetResolution()
		{
			return new QualifiedDouble(this.valueIO.Resolution);
		}

		private void SetResolution(IQualifiedDouble value)
		{
			this.valueIO.Resolution = value.Value;
		}

		private string GetUnitText()
		{
			return this.valueIO.Unit.ToString();
		}

		/// <summary>
		/// A unit chosen from the list is parsed back from its text.
		/// </summary>
		private void SetUnitValue(IDescriptor value)
		{
			this.valueIO.Unit = PhysicalUnit.Parse(value.ToString());
		}

		private IDescriptor GetUnitValue()
		{
			return new Descriptor(this.valueIO.Unit.ToString());
		}

		/// <summary>
		/// Free text typed into the unit box is parsed too; an unknown text gives a user-defined
		/// unit.
		/// </summary>
		private void SetUnitScript(string text)
		{
			this.valueIO.Unit = PhysicalUnit.Parse(text);
		}

		private IDescriptorSet EnumUnit()
		{
			DescriptorSet itemset = new DescriptorSet();
			foreach (object o in PhysicalUnit.GetEnumeration())
			{
				itemset.Add(new Descriptor(o.ToString()));
			}
			return itemset;
		}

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

		private QualifiedDouble Qualify(double value)
		{
			return new QualifiedDouble(value, this.valueIO.Digits, this.valueIO.Resolution, new ValidValidityQualifier());
		}
		#endregion
	}
}
