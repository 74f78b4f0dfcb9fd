/*
 * Chooses which parameters get a vector property proxy: Test accepts IVectorParameter instances
 * and Create wraps each one in a new VectorParamPropertyProxy.
 */
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// Wraps only IVectorParameter values in a VectorParamPropertyProxy.
    /// </summary>
    public class VectorParamPropertyProxyProvider : ParamPropertyProxyProvider
    {
        public VectorParamPropertyProxyProvider()
        {
        }

        #region ParamPropertyProxyProvider

        public override bool Test(IParameter argParameter)
        {
            // The is check is false for null, so Test and Create agree: a parameter that Test
            // rejects never gets a proxy from Create.
            return argParameter is IVectorParameter;
        }

        /// <summary>
        /// A non-vector parameter, including null, yields null.
        /// </summary>
        public override ParamPropertyProxy Create(IParameter argParameter)
        {
            IVectorParameter ivec = argParameter as IVectorParameter;
            if (ivec != null)
            {
                // Each call builds a fresh proxy; nothing is cached here.
                return new VectorParamPropertyProxy(ivec);
            }
            return null;
        }

        #endregion
    }
}
