using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
namespace Agilent.B1500.Test.Creation.ApplicationTest {
	/// <summary>
	/// Hands out the same control for every vector parameter.
	/// </summary>
	public class VectorValueFieldProvider : ValueFieldProvider {
		Control control;
		public VectorValueFieldProvider(Control argControl) {
			// Rejected here so FieldEnabled and GetField never meet a null control.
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
			return value is IVectorParameter;
		}

		public override Control GetField(IParameter value) {
			if(Test(value)) {
				return control;
			}
			// Non-vector parameters get no field.
			return null;
		}
	}
}
