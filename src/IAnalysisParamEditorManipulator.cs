using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Field proxies of one analysis parameter row.
	/// </summary>
	public interface IAnalysisParamEditorManipulator : IParamEditorUIManipulator
	{
		IStringProxy NameProxy
		{
			get;
			set;
		}

		IDescriptorProxy UnitProxy
		{
			get;
			set;
		}

		IStringProxy DefinitionProxy
		{
			get;
			set;
		}
	}
}
