/*
 * Wraps the control that edits a resource parameter's default value. It exposes the control's
 * enabled state and hands the control out only for parameters that are IResourceParameter; any
 * other parameter gets null.
 */
using System;
using System.Windows.Forms;

using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// リソースのデフォルト値を入力するフィールドへのアクセスを提供するクラスです。
	/// </summary>
	public class ResourceValueFieldProvider : ValueFieldProvider
	{
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="argControl">リソースのデフォルト値を入力するフィールド</param>
		public ResourceValueFieldProvider(Control argControl)
		{
			// The field is required, because every member reads it.
			if (argControl == null)
			{
				throw new ArgumentNullException("argControl");
			}

			this.control = argControl;
		}

		/// <summary>
		/// フィールドが入力可能か否か設定します。
		/// </summary>
		public override bool FieldEnabled
		{
			get
			{
				return this.control.Enabled;
			}

			set
			{
				this.control.Enabled = value;
			}
		}

		/// <summary>
		/// 型を判定します。
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>IResourceParameterか否か</returns>
		public override bool Test(IParameter value)
		{
			return value is IResourceParameter;
		}

		/// <summary>
		/// 入力するフィールドを返します。
		/// </summary>
		/// <param name="value">値</param>
		/// <returns>値を表示するコントロール</returns>
		public override Control GetField(IParameter value)
		{
			// Test is applied again here, so a caller can pass any parameter and check the result
			// for null.
			if (this.Test(value))
			{
				return control;
			}

			return null;
		}

		private Control control;
	}
}
