/*
 * Adapts one IQualifiedDouble model value, plus a locally held alias string and unit, to the
 * delegate-based numeric and string proxies that GUI fields bind to. ValueProxy and AliasProxy are
 * built lazily on first access and then reused. Each wraps private callbacks that read or write
 * the model value or the alias. Values handed out are fresh QualifiedDouble copies marked valid,
 * while writes copy only the number into the model.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// GUI に対して, 値を一つ持つ項目の編集をさせるための Proxy です.
	/// </summary>
	public class ValueAliasProxy: ParamProxy
	{
		private IQualifiedDouble serviceParam;
		private string alias;

		private string unit;

		private GuiModels.NumericProxy valueProxy;
		private GuiModels.StringProxy aliasProxy;

		/// <summary>
		/// <see cref="ValueAliasProxy"/>のインスタンスを生成します.
		/// </summary>
		/// <param name="argParam">項目の値のデータモデルへの参照</param>
		/// <param name="argUnit">単位</param>
		public ValueAliasProxy(IQualifiedDouble argParam, string argUnit)
		{
			// The model value is required. The unit is optional, and null becomes an empty string
			// so GetUnit never returns null.
			if(argParam == null)throw new ArgumentNullException("argParam");

			this.serviceParam = argParam;
			this.alias = string.Empty;

			this.unit = (argUnit != null)? argUnit :string.Empty;

			this.valueProxy = null;
			this.aliasProxy = null;
		}

		/// <summary>
		/// <see cref="ValueAliasProxy"/>.Valueのインプリメンテーションです.
		/// </summary>
		public IQualifiedDouble Value
		{
			// Only the number is copied into the model; the incoming object's digits and
			// resolution are dropped, and value must not be null.
			set{serviceParam.Value = value.Value;}
			get{return serviceParam;}
		}

		/// <summary>
		/// <see cref="ValueAliasProxy"/>.Aliasのインプリメンテーションです.
		/// </summary>
		public string Alias
		{
			set
			{
				// A null alias is ignored and the previous alias is kept, so Alias never reads
				// back null.
				if(value != null)
				{
					this.alias = value;
				}
			}
			get{return alias;}
		}

		/// <summary>
		/// 値を操作 (取得, 更新)させられる GUI 部品のための Proxy です.
		/// </summary>
		public INumericProxy ValueProxy
		{
			get
			{
				if( valueProxy == null )
				{
					// Created once and cached, so every read returns the same proxy instance bound
					// to these callbacks.
					this.valueProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetValue),
						new NumericProxy.GetValueMethod(GetValue),
						new NumericProxy.SetScriptMethod(SetScript),
						new NumericProxy.GetScriptMethod(GetScript),
						null,
						new NumericProxy.GettingUnitMethod(GetUnit));
				}
				return valueProxy;
			}
		}

		private IQualifiedDouble GetValue()
		{
			// Builds a new object on each call, carrying the model's value, digits and resolution
			// with a valid qualifier, so the GUI never holds the model object itself.
			return new QualifiedDouble(this.Value.Value, this.Value.SignificantDigits, this.Value.Resolution, new ValidValidityQualifier());
		}

		private void SetValue(IQualifiedDouble value)
		{
			this.Value = value;
		}

		private IQualifiedDouble IncValue(uint steps)
		{
			// Moves the value by whole resolution units; for example, resolution 0.01 and steps 3
			// add 0.03 before the new value is returned.
			serviceParam.Value += serviceParam.Resolution * steps;
			return GetValue();
		}

		private IQualifiedDouble DecValue(uint steps)
		{
			serviceParam.Value -= serviceParam.Resolution * steps;
			return GetValue();
		}

		private void SetScript(string value)
		{
			// 使わない
		}

		private string GetScript()
		{
			// 使わない
			return null;
		}

		private string GetUnit()
		{
			return unit;
		}

		/// <summary>
		/// 文字列を操作 (取得, 更新)させられる GUI 部品のための Proxy です.
		/// </summary>
		public IStringProxy AliasProxy
		{
			get
			{
				if( aliasProxy == null )
				{
					this.aliasProxy = new StringProxy(
						new StringProxy.SetValueMethod(SetAliasValue),
						new StringProxy.GetValueMethod(GetAliasValue),
						null,
						null,
						null);
				}
				return aliasProxy;
			}
		}

		private string GetAliasValue()
		{
			return Alias;
		}

		private void SetAliasValue(string value)
		{
			Alias = value;
		}
	}
}
