/*
 * Sets the contract for edit providers. Test decides whether a proxy is handled, Create returns
 * its controller, and InUse records whether the provider's editor is active.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public abstract class ParamPropertyEditProvider {
		public abstract bool Test(ParamPropertyProxy argProperty);
		public abstract IParamPropertyEditController Create(ParamPropertyProxy argProperty);
		public abstract bool InUse{
			get;
			set;
		}
	}
}
