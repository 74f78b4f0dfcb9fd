/*
 * Wraps numeric parameters in NumericParamPropertyProxy objects. Test accepts only
 * INumericParameter, and Create returns a new proxy for such a parameter, or null for any other
 * parameter, including null.
 */
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class NumericParamPropertyProxyProvider : ParamPropertyProxyProvider {

		public NumericParamPropertyProxyProvider() {
		}

		public override bool Test(IParameter argParameter) {
			return argParameter is INumericParameter;
		}
		public override ParamPropertyProxy Create(IParameter argParameter) {
			INumericParameter parameter = argParameter as INumericParameter;
			if( parameter != null ) {
				return new NumericParamPropertyProxy(parameter);
			}
			return null;
		}
	}
}
