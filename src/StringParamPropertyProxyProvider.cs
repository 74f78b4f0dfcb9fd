/*
 * Matches parameters that can be edited as string properties and builds the proxy for them. Test
 * and Create use the same IStringParameter check, so Create returns a new StringParamPropertyProxy
 * exactly when Test returns true, and null otherwise.
 */
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// string型のValueEditor用のProxyを提供するProvider
    /// </summary>
    public class StringParamPropertyProxyProvider : ParamPropertyProxyProvider
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StringParamPropertyProxyProvider()
        {
        }


        #region ParamPropertyProxyProviderの実装

        /// <summary>
        /// ParamPropertyProxyProviderのTestメソッドの実装。argParameterがIStringParameter型かどうか
        /// を判別する。
        /// </summary>
        /// <param name="argParameter"></param>
        /// <returns></returns>
        public override bool Test(IParameter argParameter)
        {
            // A null argument fails the type check, so the result is false.
            return argParameter is IStringParameter;
        }
        

        /// <summary>
        /// ParamPropertyProxyProviderのCreateメソッドの実装。StringParamPropertyProxy
        /// を作成する。
        /// </summary>
        /// <param name="argParameter"></param>
        /// <returns></returns>
        public override ParamPropertyProxy Create(IParameter argParameter)
        {
            // The "as" cast yields null both for non-string parameters and for a null argument.
            // Either case falls through to the null return below.
            IStringParameter parameter = argParameter as IStringParameter;
            if (parameter != null)
            {
                return new StringParamPropertyProxy(parameter);
            }
            return null;
        }

        #endregion
    }
}
