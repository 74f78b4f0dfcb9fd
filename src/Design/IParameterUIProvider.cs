using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest.Design
{
	/// <summary>
	/// Supplied by the host: the edit control it shows for a test parameter, so the layout designer
	/// can preview the parameter as it will appear.
	/// </summary>
	public interface IParameterUIProvider
	{
		/// <summary>
		/// A new control for the parameter; the caller owns and disposes it.
		/// </summary>
		Control CreateParameterUI(IParameterDefinition definition);
	}
}
