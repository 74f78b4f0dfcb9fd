// Stand-in for the host's GuiModels assembly: value proxies that bind a field to the getters and setters of a model.
using System;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	public interface IStringProxy {}
	public interface IDescriptorProxy {}
	public interface IDescriptorSetProxy {}
	public interface INumericProxy {}
	public interface IVectorProxy {}

	/// <summary>AssertValueChange makes the bound field read the value again, check it, and raise ValueChanged if it changed.</summary>
	public interface IStringProxyManip { void AssertValueChange(); }
	public interface IDescriptorProxyManip { void AssertValueChange(); }
	public interface INumericProxyManip { void AssertValueChange(); }
	public interface IVectorProxyManip { void AssertValueChange(); }

	/// <summary>Text value. Without delegates it holds its own value. Any text is a valid string, so the field uses no script.</summary>
	public class StringProxy : IStringProxy, IStringProxyManip
	{
		public delegate void SetValueMethod(string value);
		public delegate string GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate string[] EnumeratingMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly EnumeratingMethod enumerating;
		private string value = string.Empty;

		internal event EventHandler Asserted;

		public StringProxy()
		{
		}

		public StringProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.enumerating = enumerating;
		}

		public string GetValue()
		{
			return getValue != null ? getValue() : value;
		}

		public void SetValue(string text)
		{
			if (setValue != null) setValue(text);
			else value = text ?? string.Empty;
		}

		/// <summary>Suggested values; empty when there are none.</summary>
		public string[] Enumerate()
		{
			string[] items = enumerating != null ? enumerating() : null;
			return items ?? new string[0];
		}

		public void AssertValueChange()
		{
			EventHandler handler = Asserted;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}

	/// <summary>One descriptor chosen from an enumerated set; typed text that names none of them goes to SetScript.</summary>
	public class DescriptorProxy : IDescriptorProxy, IDescriptorProxyManip
	{
		public delegate void SetValueMethod(IDescriptor value);
		public delegate IDescriptor GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate IDescriptorSet EnumeratingMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;
		private readonly EnumeratingMethod enumerating;

		internal event EventHandler Asserted;

		public DescriptorProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
			this.enumerating = enumerating;
		}

		public IDescriptor GetValue()
		{
			return getValue != null ? getValue() : null;
		}

		public void SetValue(IDescriptor value)
		{
			if (setValue != null) setValue(value);
		}

		public bool CanScript
		{
			get { return setScript != null; }
		}

		public string GetScript()
		{
			return getScript != null ? getScript() : null;
		}

		public void SetScript(string script)
		{
			if (setScript != null) setScript(script);
		}

		/// <summary>The choices; an empty set when there are none.</summary>
		public IDescriptorSet Enumerate()
		{
			IDescriptorSet set = enumerating != null ? enumerating() : null;
			return set ?? new DescriptorSet();
		}

		public void AssertValueChange()
		{
			EventHandler handler = Asserted;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}

	/// <summary>A set of descriptors picked from an enumerated set.</summary>
	public class DescriptorSetProxy : IDescriptorSetProxy
	{
		public delegate void SetValueMethod(IDescriptorSet value);
		public delegate IDescriptorSet GetValueMethod();
		public delegate IDescriptorSet EnumeratingMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly EnumeratingMethod enumerating;

		public DescriptorSetProxy(SetValueMethod setValue, GetValueMethod getValue, EnumeratingMethod enumerating)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.enumerating = enumerating;
		}

		public IDescriptorSet GetValue()
		{
			IDescriptorSet set = getValue != null ? getValue() : null;
			return set ?? new DescriptorSet();
		}

		public void SetValue(IDescriptorSet value)
		{
			if (setValue != null) setValue(value);
		}

		public bool CanSet
		{
			get { return setValue != null; }
		}

		public IDescriptorSet Enumerate()
		{
			IDescriptorSet set = enumerating != null ? enumerating() : null;
			return set ?? new DescriptorSet();
		}
	}

	/// <summary>A number with digits and resolution, or a script (expression text) that stands for it.</summary>
	public class NumericProxy : INumericProxy, INumericProxyManip
	{
		public delegate void SetValueMethod(IQualifiedDouble value);
		public delegate IQualifiedDouble GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate IQualifiedDouble[] EnumeratingMethod();
		public delegate string GettingUnitMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;
		private readonly EnumeratingMethod enumerating;
		private readonly GettingUnitMethod gettingUnit;

		internal event EventHandler Asserted;

		public NumericProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating, GettingUnitMethod gettingUnit)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
			this.enumerating = enumerating;
			this.gettingUnit = gettingUnit;
		}

		/// <summary>The value; null when the model has none.</summary>
		public IQualifiedDouble GetValue()
		{
			return getValue != null ? getValue() : null;
		}

		public void SetValue(IQualifiedDouble value)
		{
			if (setValue != null) setValue(value);
		}

		public bool CanScript
		{
			get { return setScript != null; }
		}

		public string GetScript()
		{
			return getScript != null ? getScript() : null;
		}

		public void SetScript(string script)
		{
			if (setScript != null) setScript(script);
		}

		/// <summary>Typical values; empty when there are none.</summary>
		public IQualifiedDouble[] Enumerate()
		{
			IQualifiedDouble[] values = enumerating != null ? enumerating() : null;
			return values ?? new IQualifiedDouble[0];
		}

		public string GetUnit()
		{
			string unit = gettingUnit != null ? gettingUnit() : null;
			return unit ?? string.Empty;
		}

		public void AssertValueChange()
		{
			EventHandler handler = Asserted;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}

	/// <summary>A numeric proxy that can also step its value up and down.</summary>
	public class ExtendedNumericProxy : NumericProxy
	{
		public delegate IQualifiedDouble IncrementMethod(uint steps);
		public delegate IQualifiedDouble DecrementMethod(uint steps);

		private readonly IncrementMethod increment;
		private readonly DecrementMethod decrement;

		public ExtendedNumericProxy(NumericProxy.SetValueMethod setValue, NumericProxy.GetValueMethod getValue, IncrementMethod increment, DecrementMethod decrement,
			NumericProxy.SetScriptMethod setScript, NumericProxy.GetScriptMethod getScript, NumericProxy.EnumeratingMethod enumerating, NumericProxy.GettingUnitMethod gettingUnit)
			: base(setValue, getValue, setScript, getScript, enumerating, gettingUnit)
		{
			this.increment = increment;
			this.decrement = decrement;
		}

		/// <summary>Steps the value up; returns the new value (null when it cannot step).</summary>
		public IQualifiedDouble Increment(uint steps)
		{
			return increment != null ? increment(steps) : null;
		}

		public IQualifiedDouble Decrement(uint steps)
		{
			return decrement != null ? decrement(steps) : null;
		}
	}

	/// <summary>
	/// A table of numbers, optionally chosen by name from a set of named tables (the field value). Without
	/// delegates it holds its own empty table with unlimited ranges. The script delegates are accepted but
	/// not used: a table is entered as numbers.
	/// </summary>
	public class VectorProxy : IVectorProxy, IVectorProxyManip
	{
		public delegate void SetFieldValueMethod(IDescriptor value);
		public delegate IDescriptor GetFieldValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate IDescriptorSet EnumeratingFieldValueMethod();
		public delegate void SetDataMethod(QualifiedDoubleTable value);
		public delegate QualifiedDoubleTable GetDataMethod();
		public delegate IQualifiedDoubleRange GetRangeMethod();
		public delegate string GettingCellUnitMethod();
		public delegate IQualifiedDoubleRange GetDimensionRangeMethod();

		private readonly SetFieldValueMethod setFieldValue;
		private readonly GetFieldValueMethod getFieldValue;
		private readonly EnumeratingFieldValueMethod enumeratingFieldValue;
		private readonly SetDataMethod setData;
		private readonly GetDataMethod getData;
		private readonly GetRangeMethod getRange;
		private readonly GettingCellUnitMethod gettingCellUnit;
		private readonly GetDimensionRangeMethod getDimension1;
		private readonly GetDimensionRangeMethod getDimension2;
		private QualifiedDoubleTable data = new QualifiedDoubleTable(new double[0], new QualifiedDouble());

		internal event EventHandler Asserted;

		public VectorProxy()
		{
		}

		public VectorProxy(SetFieldValueMethod setFieldValue, GetFieldValueMethod getFieldValue, SetScriptMethod setScript, GetScriptMethod getScript,
			EnumeratingFieldValueMethod enumeratingFieldValue, SetDataMethod setData, GetDataMethod getData, GetRangeMethod getRange,
			GettingCellUnitMethod gettingCellUnit, GetDimensionRangeMethod getDimension1, GetDimensionRangeMethod getDimension2)
		{
			this.setFieldValue = setFieldValue;
			this.getFieldValue = getFieldValue;
			this.enumeratingFieldValue = enumeratingFieldValue;
			this.setData = setData;
			this.getData = getData;
			this.getRange = getRange;
			this.gettingCellUnit = gettingCellUnit;
			this.getDimension1 = getDimension1;
			this.getDimension2 = getDimension2;
		}

		/// <summary>True when the value is chosen by name among named tables.</summary>
		public bool HasFieldValues
		{
			get { return getFieldValue != null; }
		}

		public IDescriptor GetFieldValue()
		{
			return getFieldValue != null ? getFieldValue() : null;
		}

		public void SetFieldValue(IDescriptor value)
		{
			if (setFieldValue != null) setFieldValue(value);
		}

		public IDescriptorSet EnumerateFieldValues()
		{
			IDescriptorSet set = enumeratingFieldValue != null ? enumeratingFieldValue() : null;
			return set ?? new DescriptorSet();
		}

		public QualifiedDoubleTable GetData()
		{
			return getData != null ? getData() : data;
		}

		public void SetData(QualifiedDoubleTable value)
		{
			if (setData != null) setData(value);
			else if (value != null) data = value;
		}

		/// <summary>Allowed cell values; never null.</summary>
		public IQualifiedDoubleRange GetRange()
		{
			IQualifiedDoubleRange range = getRange != null ? getRange() : null;
			return range ?? new QualifiedDoubleRange();
		}

		public string GetCellUnit()
		{
			string unit = gettingCellUnit != null ? gettingCellUnit() : null;
			return unit ?? string.Empty;
		}

		/// <summary>Allowed number of rows; never null.</summary>
		public IQualifiedDoubleRange GetDimension1Range()
		{
			IQualifiedDoubleRange range = getDimension1 != null ? getDimension1() : null;
			return range ?? new QualifiedDoubleRange();
		}

		/// <summary>Allowed number of columns; never null.</summary>
		public IQualifiedDoubleRange GetDimension2Range()
		{
			IQualifiedDoubleRange range = getDimension2 != null ? getDimension2() : null;
			return range ?? new QualifiedDoubleRange();
		}

		public void AssertValueChange()
		{
			EventHandler handler = Asserted;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}
}
