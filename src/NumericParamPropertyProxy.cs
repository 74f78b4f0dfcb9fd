using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy of the numeric property editor; every read and write goes straight to the numeric
	/// parameter, so the editor always shows the live model.
	/// </summary>
	public class NumericParamPropertyProxy : ParamPropertyProxy
	{
		private INumericParameter valueIO;
		private NumericProxy minProxy;
		private NumericProxy maxProxy;
		private NumericProxy digitsProxy;
		private NumericProxy resolutionProxy;
		private DescriptorProxy unitProxy;

		public NumericParamPropertyProxy(INumericParameter argParameter) : base(argParameter)
		{
			this.valueIO = argParameter;
		}

		#region Values for the typical value and symbol editors
		public IQualifiedDouble[] Typicals
		{
			get { return this.valueIO.Typicals; }
			set { this.valueIO.Typicals = value; }
		}

		public QualifiedDoubleWithAlias[] Symbolics
		{
			get { return this.valueIO.Symbolics; }
			set { this.valueIO.Symbolics = value; }
		}

		public int Digits
		{
			get { return this.valueIO.Digits; }
		}

		public double Resolution
		{
			get { return this.valueIO.Resolution; }
		}

		public PhysicalUnit Unit
		{
			get { return this.valueIO.Unit; }
		}
		#endregion

		#region Field proxies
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

		private QualifiedDouble Qualify(double value)
		{
			return new QualifiedDouble(value, this.valueIO.Digits, this.valueIO.Resolution, new ValidValidityQualifier());
		}
		#endregion
	}
}
