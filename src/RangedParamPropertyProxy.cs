/*
 * Turns the range, digit count, resolution and unit of a ranged parameter into field proxies that
 * read and write the parameter directly. Each proxy property builds a NumericProxy or
 * DescriptorProxy on first use from delegates to the private accessors below, then caches it, so
 * repeated reads return the same object. Min and Max are stored through Qualify, which takes the
 * parameter's current digits and resolution at the time of the call. Each limit setter checks the
 * new value against the other limit before storing it.
 */
using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Base of the proxies of parameters of numbers (numeric and vector): the field proxies of the
	/// value range, digits, resolution and unit. Every read and write goes straight to the
	/// parameter.
	/// </summary>
	public abstract class RangedParamPropertyProxy : ParamPropertyProxy
	{
		private IRangedParameter rangedIO;
		/// <summary>
		/// Null until the matching property is first read; after that the one instance is reused.
		/// </summary>
		private NumericProxy minProxy;
		private NumericProxy maxProxy;
		private NumericProxy digitsProxy;
		private NumericProxy resolutionProxy;
		private DescriptorProxy unitProxy;

		protected RangedParamPropertyProxy(IRangedParameter argParameter) : base(argParameter)
		{
			this.rangedIO = argParameter;
		}

		public PhysicalUnit Unit
		{
			get { return this.rangedIO.Unit; }
		}

		#region Field proxies
		public INumericProxy MinProxy
		{
			get
			{
				if (this.minProxy == null)
				{
					// The three nulls leave those NumericProxy slots unfilled; the last delegate
					// supplies the unit text.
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
					// Digits take no unit delegate, unlike Min, Max and Resolution.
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
					// Besides get and set by descriptor, the unit proxy takes free text through
					// SetUnitScript and lists its choices through EnumUnit.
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
		/// A value shown with the parameter's digits and resolution.
		/// </summary>
		protected QualifiedDouble Qualify(double value)
		{
			// Digits and Resolution are read at call time, so after a digits change the next
			// GetMin returns the same number with the new digit count.
			return new QualifiedDouble(value, this.rangedIO.Digits, this.rangedIO.Resolution, new ValidValidityQualifier());
		}

		private IQualifiedDouble GetMin()
		{
			return Qualify(this.rangedIO.Range.Min.Value);
		}

		/// <summary>
		/// A minimum above the maximum is refused, so the range stays ordered.
		/// </summary>
		private void SetMin(IQualifiedDouble value)
		{
			// Equal limits pass: with Max 10, a Min of 10 is stored, while 10.5 throws and leaves
			// the range as it was.
			if (value.Value > this.rangedIO.Range.Max.Value)
			{
				throw new NlsException("Min must not be greater than Max.");
			}
			// Stores a new value built from the number alone, so the incoming value's own digits
			// and resolution are not kept.
			this.rangedIO.Range.Min = Qualify(value.Value);
		}

		private IQualifiedDouble GetMax()
		{
			return Qualify(this.rangedIO.Range.Max.Value);
		}

		private void SetMax(IQualifiedDouble value)
		{
			if (value.Value < this.rangedIO.Range.Min.Value)
			{
				throw new NlsException("Max must not be less than Min.");
			}
			this.rangedIO.Range.Max = Qualify(value.Value);
		}

		private IQualifiedDouble GetDigits()
		{
			return new IntegralQualifiedDouble(this.rangedIO.Digits);
		}

		/// <summary>
		/// Digits are whole numbers; the parameter refuses a count it cannot show.
		/// </summary>
		private void SetDigits(IQualifiedDouble value)
		{
			// Math.Round with no mode rounds halves to even: 2.5 gives 2 and 3.5 gives 4.
			this.rangedIO.Digits = (int)System.Math.Round(value.Value);
		}

		private IQualifiedDouble GetResolution()
		{
			// Unlike the limits, the resolution is returned without the parameter's digits or
			// resolution attached.
			return new QualifiedDouble(this.rangedIO.Resolution);
		}

		private void SetResolution(IQualifiedDouble value)
		{
			this.rangedIO.Resolution = value.Value;
		}

		private string GetUnitText()
		{
			return this.rangedIO.Unit.ToString();
		}

		private void SetUnitValue(IDescriptor value)
		{
			this.rangedIO.Unit = PhysicalUnit.Parse(value.ToString());
		}

		private IDescriptor GetUnitValue()
		{
			return new Descriptor(this.rangedIO.Unit.ToString());
		}

		/// <summary>
		/// Free text typed into the unit box is parsed too; an unknown text gives a user-defined
		/// unit.
		/// </summary>
		private void SetUnitScript(string text)
		{
			this.rangedIO.Unit = PhysicalUnit.Parse(text);
		}

		private IDescriptorSet EnumUnit()
		{
			DescriptorSet itemset = new DescriptorSet();
			// Adds one descriptor per enumeration entry, in the order the enumeration gives, each
			// named by its text.
			foreach (object o in PhysicalUnit.GetEnumeration())
			{
				itemset.Add(new Descriptor(o.ToString()));
			}
			return itemset;
		}
		#endregion
	}
}
