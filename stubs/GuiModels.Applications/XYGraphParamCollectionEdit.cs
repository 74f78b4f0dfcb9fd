// Stand-in for the host's GuiModels.Applications assembly: the XY graph pane (one row per axis) and its controller.
using System;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>One row per axis: axis, plotted variable, logarithmic scale, and the Min and Max of the scale.</summary>
	public class XYGraphParamCollectionEditPane : AnalysisRowCollectionEditPane
	{
		internal const int AxisColumn = 0, NameColumn = 1, LogColumn = 2, MinColumn = 3, MaxColumn = 4;
		private bool autoScaling;
		private bool paramEnabled = true;

		public XYGraphParamCollectionEditPane()
			: base("XY Graph", new string[] { "Axis", "Name", "Log", "Min", "Max" }, new int[] { 60, 220, 40, 160, 160 })
		{
		}

		/// <summary>When set, the graph scales itself and the Min and Max fields cannot be edited.</summary>
		public bool AutoScaling
		{
			get { return autoScaling; }
			set
			{
				autoScaling = value;
				UpdateColumnsEnabled();
			}
		}

		/// <summary>When cleared, the fields of the rows cannot be edited.</summary>
		public bool ParamEnabled
		{
			get { return paramEnabled; }
			set
			{
				paramEnabled = value;
				UpdateColumnsEnabled();
			}
		}

		protected override Control CreateField(int column)
		{
			if (column == LogColumn) return new CheckBox();
			if (column == MinColumn || column == MaxColumn)
			{
				TextBoxNumericField field = new TextBoxNumericField();
				field.ToggledNumericKeyPadButton = true;
				return field;
			}
			return new TextBoxStringField();
		}

		protected override bool IsColumnEnabled(int column)
		{
			return paramEnabled && !(autoScaling && (column == MinColumn || column == MaxColumn));
		}
	}

	public class XYGraphParamCollectionEditController : AnalysisRowCollectionEditController
	{
		private NumericKeyPad keypad;

		public XYGraphParamCollectionEditController(XYGraphParamCollectionEditPane pane) : base(pane)
		{
		}

		public void Refresh(IXYGraphDefinition graph)
		{
			Load(graph);
		}

		/// <summary>The keypad of the Min and Max fields (it offers the analysis functions and variables).</summary>
		public void SetKeypad(NumericKeyPad keypad)
		{
			this.keypad = keypad;
			for (int r = 0; r < Pane.RowCount; r++) ApplyKeypad(Pane.GetFields(r));
		}

		protected override void AddItem()
		{
			((IXYGraphDefinition)RowSet).Add();
		}

		protected override void Bind(int index, Control[] fields)
		{
			IXYGraphAxis axis = ((IXYGraphDefinition)RowSet)[index];
			((TextBoxStringField)fields[XYGraphParamCollectionEditPane.AxisColumn]).Coordinator.Proxy =
				new StringProxy(v => axis.Axis = v, () => axis.Axis, null, null, null);
			((TextBoxStringField)fields[XYGraphParamCollectionEditPane.NameColumn]).Coordinator.Proxy =
				new StringProxy(v => axis.Name = v, () => axis.Name, null, null, null);
			CheckBox log = (CheckBox)fields[XYGraphParamCollectionEditPane.LogColumn];
			log.Checked = axis.Logarithmic;
			log.CheckedChanged += delegate { axis.Logarithmic = log.Checked; };
			((TextBoxNumericField)fields[XYGraphParamCollectionEditPane.MinColumn]).Coordinator.Proxy =
				Expression(v => axis.Min = v, () => axis.Min);
			((TextBoxNumericField)fields[XYGraphParamCollectionEditPane.MaxColumn]).Coordinator.Proxy =
				Expression(v => axis.Max = v, () => axis.Max);
			ApplyKeypad(fields);
		}

		private void ApplyKeypad(Control[] fields)
		{
			if (keypad == null) return;
			((TextBoxNumericField)fields[XYGraphParamCollectionEditPane.MinColumn]).Coordinator.SetKeypad(keypad);
			((TextBoxNumericField)fields[XYGraphParamCollectionEditPane.MaxColumn]).Coordinator.SetKeypad(keypad);
		}

		/// <summary>
		/// A scale limit is kept as text: a number is shown and set as a value, anything else (functions and
		/// variables) as a script.
		/// </summary>
		private static NumericProxy Expression(Action<string> set, Func<string> get)
		{
			return new NumericProxy(
				v => set(v == null ? string.Empty : v.Value.ToString("R", CultureInfo.InvariantCulture)),
				delegate
				{
					double number;
					return QualifiedDouble.TryParse(get(), out number) ? new QualifiedDouble(number, 15, 0.0, new ValidValidityQualifier()) : null;
				},
				s => set(s),
				delegate
				{
					double number;
					return QualifiedDouble.TryParse(get(), out number) ? null : get();
				},
				null, null);
		}
	}
}
