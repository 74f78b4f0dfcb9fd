/*
 * Supplies one fixed input control for numeric parameters. GetField returns the same control,
 * given at construction, for every INumericParameter and null otherwise, while FieldEnabled reads
 * and writes that control's Enabled state.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class NumericValueFieldProvider : ValueFieldProvider {
		Control control;
		public NumericValueFieldProvider(Control argControl) {
			if(argControl == null) {
				throw new ArgumentNullException("argControl");
			}
			control = argControl;
		}

		public override bool FieldEnabled {
			get { return control.Enabled; }
			set { control.Enabled = value; }
		}

		public override bool Test(IParameter value) {
			return value is INumericParameter;
		}

		public override Control GetField(IParameter value) {
			if(Test(value)) {
				return control;
			}
			return null;
		}
	}
}
