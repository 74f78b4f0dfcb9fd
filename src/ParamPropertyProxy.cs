/*
 * Base class for parameter property proxies; its constructors pass straight to ParamProxy.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	using Agilent.B1500.GuiModels.Composition;

	public class ParamPropertyProxy : ParamProxy
	{
		protected ParamPropertyProxy()
		{}
		protected ParamPropertyProxy(params object[] objs)
		: base(objs)
		{}
	}
}
