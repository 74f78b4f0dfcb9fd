using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IParamPropertyEditController]
	/// <summary>
	/// Controller of the property panel being shown; it passes the itemizer and messenger on to
	/// its panel.
	/// </summary>
	public interface IParamPropertyEditController : IItemizing, IMessaging
	{
	}
	#endregion
}
