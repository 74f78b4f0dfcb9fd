/*
 * Contract for choosing and building a property proxy: Test says whether a parameter fits, and
 * Create builds its proxy.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

	public abstract class ParamPropertyProxyProvider
	{
		/**
		 *	IProxyProvider interface properties/methods.
		 *
		 */
		public abstract bool Test(IParameter argParameter);

		public abstract ParamPropertyProxy Create(IParameter argParameter);
	}
}
