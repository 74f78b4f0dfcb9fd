/*
 * A proxy for a string parameter that exposes the parameter's typical values through Typicals.
 * Reads return the parameter's Values array, and writes replace it with a copy of the given array.
 */
using System.Collections;
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// string型のPropertyEditor用のProxy。ParamPropertyProxyから派生。
    /// </summary>
    public class StringParamPropertyProxy : ParamPropertyProxy
    {
        /// <summary>
        /// StringParamのインスタンスを格納するメンバ
        /// </summary>
        private IStringParameter valueIO;        
        private string[] typicals;

        public StringParamPropertyProxy(IStringParameter argParameter) : base(argParameter)
        {
            this.valueIO = argParameter;
        }

        /// <summary>
        /// Typicals
        /// </summary>
        public string[] Typicals
        {
            get
            {
                // Each read refreshes the cached field from the parameter and returns that same
                // array.
                typicals = this.valueIO.Values;
                return typicals;
            }
            set
            {
                // The copy goes through a new list, so later changes to the caller's array do not
                // reach the parameter. The value must not be null, since its Length is read
                // directly.
                ArrayList list = new ArrayList();
                for (int i = 0; i < value.Length; i++)
                {
                    list.Add(value[i]);
                }
                this.valueIO.Values = (string[])list.ToArray(typeof(string));
            }
        }
    }
}
