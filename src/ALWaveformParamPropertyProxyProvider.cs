/*
 * Recognises ALWaveform parameters and builds property proxies for them.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

    public class ALWaveformParamPropertyProxyProvider : ParamPropertyProxyProvider
    {
        #region IParamPropertyProxyProvider member
        public override bool Test(IParameter argParameter) {
            return argParameter is IALWaveformParameter;
        }

        /// <summary>
        /// Returns null for any parameter that is not an IALWaveformParameter, the same case in
        /// which Test returns false.
        /// </summary>
        public override ParamPropertyProxy Create(IParameter argParameter) {
            IALWaveformParameter target = argParameter as IALWaveformParameter;
            if (target != null) {
                return new ALWaveformParamPropertyProxy(target);
            }
            return null;
        }
        #endregion
    }
}
