using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy of the numeric property editor; every read and write goes straight to the numeric
	/// parameter, so the editor always shows the live model. The range, digits, resolution and
	/// unit fields come from RangedParamPropertyProxy.
	/// </summary>
	public class NumericParamPropertyProxy : RangedParamPropertyProxy
	{
		private INumericParameter valueIO;

		public NumericParamPropertyProxy(INumericParameter argParameter) : base(argParameter)
		{
			this.valueIO = argParameter;
		}

		#region Values for the typical value and symbol editors
		public IQualifiedDouble[] Typicals
		{
			get { return this.valueIO.Typicals; }
			set { this.valueIO.Typicals = value; }
		}

		public QualifiedDoubleWithAlias[] Symbolics
		{
			get { return this.valueIO.Symbolics; }
			set { this.valueIO.Symbolics = value; }
		}

		public int Digits
		{
			get { return this.valueIO.Digits; }
		}

		public double Resolution
		{
			get { return this.valueIO.Resolution; }
		}
		#endregion
	}
}
