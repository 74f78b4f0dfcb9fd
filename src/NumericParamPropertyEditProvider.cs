/*
 * Keeps one numeric edit controller tied to one shared numeric editor UI. Create builds the
 * controller for the first numeric proxy, and on later calls only swaps in the new proxy; each
 * time it then sets InUse. InUse moves the UI forward (Z_Order 0, visible) or back (99, hidden).
 */
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class NumericParamPropertyEditProvider : ParamPropertyEditProvider {
		NumericParamPropertyEditController editor = null;
		INumericParamPropertyEditorUI ui = null;
		bool inuse = false;

		/// <summary>
		/// The UI starts at Z_Order 99, the same value InUse=false sets, but it stays visible until
		/// InUse is first set false.
		/// </summary>
		public NumericParamPropertyEditProvider( INumericParamPropertyEditorUI argUI ){
			ui = argUI;
			ui.Visible = true;
			ui.Z_Order = 99;
		}

		public override bool InUse {
			get {
				return inuse;
			}

			set{
				// There is no UI to show without a controller, so the flag stays false whatever
				// value the caller sets.
				if( editor == null ){
					inuse = false;
				}
				else {
					inuse = value;
					if(value) {
						editor.UI.Z_Order = 0;
						editor.UI.Visible = true;
					}
					else{
						editor.UI.Z_Order = 99;
						editor.UI.Visible = false;
					}
				}
			}
		}
		public override bool Test(ParamPropertyProxy argProperty) {
			return argProperty is NumericParamPropertyProxy;
		}
		public override IParamPropertyEditController Create(ParamPropertyProxy argProperty) {
			if( Test(argProperty) ){
				if( editor == null ){
					editor = new NumericParamPropertyEditController( 
						(NumericParamPropertyProxy) argProperty, ui );
				}
				else {
					editor.Proxy = (NumericParamPropertyProxy) argProperty;
				}
				InUse = true;
				return editor;
			}
			return null;
		}
	}
}
