/*
 * Picks an input control for a parameter by its type: Test says whether a provider handles the
 * parameter, and GetField returns the control or null. ALWaveformValueFieldProvider wraps one
 * control and matches only IALWaveformParameter values. Its FieldEnabled reads and writes that
 * control's Enabled flag.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {

	public abstract class ValueFieldProvider {
		public abstract bool Test(IParameter value);
		public abstract Control GetField(IParameter value);

		public abstract bool FieldEnabled { get; set; }
	}

	public class ALWaveformValueFieldProvider: ValueFieldProvider
	{
		private Control control;

		public ALWaveformValueFieldProvider(Control control)
		{
			if (control == null)
			{
				throw new ArgumentNullException();
			}
			this.control = control;
		}

		public override bool FieldEnabled {
			get { return this.control.Enabled; }
			set { this.control.Enabled =value; }
		}

		public override bool Test(IParameter value)
		{
			return value is IALWaveformParameter;
		}

		public override Control GetField(IParameter value)
		{
			if (this.Test(value))
			{
				return this.control;
			}
			else
			{
				return null;
			}
		}
	}
}
