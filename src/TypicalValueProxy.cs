/*
 * Adapts one IQualifiedDouble to the numeric proxy that a row's text box reads and writes.
 * ValueProxy routes its value delegates to GetValue and SetValue here, has empty script access,
 * and reports the unit fixed at construction. Value is what the controller collects when the
 * dialog closes.
 */
using System;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class TypicalValueProxy : ParamProxy
	{
		private IQualifiedDouble serviceParam;
		private string unit;
		private NumericProxy valueProxy;

		public TypicalValueProxy(IQualifiedDouble argParam, string argUnit)
		{
			if (argParam == null)
			{
				throw new ArgumentNullException("argParam");
			}

			this.serviceParam = argParam;
			// A null unit is stored as an empty string, so GetUnit never returns null.
			this.unit = argUnit != null ? argUnit : String.Empty;
			this.valueProxy = null;
		}

		#region Properties
		public IQualifiedDouble Value
		{
			get { return this.serviceParam; }
			set {
			  if (value == null)
			  {
				throw new ArgumentNullException();
			  }
			  this.serviceParam = value;
			}
		}

		public INumericProxy ValueProxy
		{
			get
			{
				// Built on first access and reused afterwards.
				if (this.valueProxy == null)
				{
					this.valueProxy = new NumericProxy(
					  new NumericProxy.SetValueMethod(this.SetValue),
					  new NumericProxy.GetValueMethod(this.GetValue),
					  new NumericProxy.SetScriptMethod(this.SetScript),
					  new NumericProxy.GetScriptMethod(this.GetScript),
					  null,
					  new NumericProxy.GettingUnitMethod(this.GetUnit));
				}
				return this.valueProxy;
			}
		}
		#endregion

		#region Method
		private IQualifiedDouble GetValue()
		{
			return this.Value;
		}

		private void SetValue(IQualifiedDouble value)
		{
			// Only the number is taken from the input; digits and resolution come from the current
			// value and validity is reset. With 3 digits held and 1.2345 entered, the result keeps
			// 1.2345 with 3 digits.
			this.Value = new QualifiedDouble(
			  value.Value,
			  this.Value.SignificantDigits, this.Value.Resolution, new ValidValidityQualifier());
		}

		private void SetScript(string value)
		{
		}

		private string GetScript()
		{
			return null;
		}

		private string GetUnit()
		{
			return this.unit;
		}
		#endregion
	}
}
