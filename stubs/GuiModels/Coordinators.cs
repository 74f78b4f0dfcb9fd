// Stand-in for the host's GuiModels assembly: coordinators that move values between a field's text and its proxy.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	public interface ITextFieldCoordinator
	{
		IItemizer Itemizer { set; }
		IMessenger Messenger { set; }
		/// <summary>Raised after the bound value was changed by the user, or by AssertValueChange when the shown value changed.</summary>
		event EventHandler ValueChanged;
	}

	public interface IDescriptorFieldCoordinator : ITextFieldCoordinator
	{
		IDescriptorProxy Proxy { get; set; }
	}

	public interface IKeypadCoordinator
	{
		void SetKeypad(NumericKeyPad keypad);
	}

	/// <summary>A field control with a coordinator (plug-in value fields implement it too).</summary>
	public interface ITextFieldControl
	{
		ITextFieldCoordinator Coordinator { get; }
	}

	/// <summary>
	/// Common part of the coordinators. The field shows the proxy's value as text; typed text is committed (on
	/// Enter or when the field is left) through the proxy. A refused commit (any exception of the proxy, or
	/// text that cannot be read) is shown through the messenger and the field shows the proxy's value again.
	/// </summary>
	public abstract class TextFieldCoordinator : ITextFieldCoordinator
	{
		private readonly Control field;
		private IItemizer itemizer;
		private IMessenger messenger;
		private IItemizer defaultItemizer;
		private IMessenger defaultMessenger;
		private string shownText = string.Empty;
		private bool busy;

		internal TextFieldCoordinator(Control field)
		{
			this.field = field;
			// A field that is enabled or disabled (e.g. the default fields of a parameter whose type was switched) shows the proxy's current value.
			// Not while it holds typed text: Mono disables and enables the owner of every modal dialog (keypad, message box).
			field.EnabledChanged += delegate { if (IsBound && field.Text == shownText) Refresh(); };
		}

		public IItemizer Itemizer
		{
			get
			{
				if (itemizer != null) return itemizer;
				return defaultItemizer ?? (defaultItemizer = new ItemizerBase());
			}
			set
			{
				itemizer = value;
				if (IsBound) Refresh();
			}
		}

		public IMessenger Messenger
		{
			get
			{
				if (messenger != null) return messenger;
				return defaultMessenger ?? (defaultMessenger = new MessageDialog());
			}
			set { messenger = value; }
		}

		public event EventHandler ValueChanged;

		internal Control Field
		{
			get { return field; }
		}

		internal string ShownText
		{
			get { return shownText; }
		}

		internal abstract bool IsBound { get; }

		/// <summary>The proxy's value as text.</summary>
		internal abstract string ReadText();

		/// <summary>Writes typed text through the proxy; throws when it is refused.</summary>
		internal abstract void WriteText(string text);

		/// <summary>Checks the current value again (typically by writing it back); throws when it is no longer valid.</summary>
		internal abstract void Revalidate();

		/// <summary>Puts the text into the field (combo fields also refill their list).</summary>
		internal virtual void ShowText(string text)
		{
			field.Text = text;
		}

		/// <summary>Reads the proxy again and shows its value; a value that cannot be read shows as empty.</summary>
		internal void Refresh()
		{
			string text;
			try
			{
				text = IsBound ? ReadText() : string.Empty;
			}
			catch (Exception)
			{
				text = string.Empty;
			}
			shownText = text ?? string.Empty;
			if (!field.IsDisposed) ShowText(shownText);
		}

		/// <summary>Commits the field's text when it differs from the shown value; false when refused.</summary>
		internal bool Commit()
		{
			if (!IsBound || busy || field.IsDisposed) return true;
			string text = field.Text;
			if (text == shownText) return true;
			return Apply(delegate { WriteText(text); });
		}

		/// <summary>Runs one write through the proxy, then shows the result and raises ValueChanged.</summary>
		internal bool Apply(MethodInvoker write)
		{
			if (!IsBound || busy) return true;
			busy = true;
			try
			{
				try
				{
					write();
				}
				catch (Exception e)
				{
					Notify(e);
					Refresh();
					return false;
				}
				Refresh();
				OnValueChanged();
				return true;
			}
			finally
			{
				busy = false;
			}
		}

		/// <summary>The proxy's AssertValueChange: check the value again, show it, and raise ValueChanged when the shown value changed
		/// (so that fields re-checking each other do not report one change twice).</summary>
		internal void OnAsserted(object sender, EventArgs e)
		{
			if (busy || field.IsDisposed) return;
			busy = true;
			try
			{
				try
				{
					Revalidate();
				}
				catch (Exception ex)
				{
					Notify(ex);
				}
				string before = shownText;
				Refresh();
				if (shownText != before) OnValueChanged();
			}
			finally
			{
				busy = false;
			}
		}

		internal void Notify(Exception e)
		{
			Messenger.Notify(e);
		}

		protected void OnValueChanged()
		{
			EventHandler handler = ValueChanged;
			if (handler != null) handler(field, EventArgs.Empty);
		}
	}

	/// <summary>Coordinator of a string field (text box or combo box).</summary>
	public class StringFieldCoordinator : TextFieldCoordinator
	{
		private StringProxy proxy;

		internal StringFieldCoordinator(Control field) : base(field)
		{
		}

		public IStringProxy Proxy
		{
			get { return proxy; }
			set
			{
				if (value != null && !(value is StringProxy)) throw new ArgumentException("A StringProxy is required.", "value");
				if (proxy != null) proxy.Asserted -= OnAsserted;
				proxy = (StringProxy)value;
				if (proxy != null) proxy.Asserted += OnAsserted;
				Refresh();
			}
		}

		internal StringProxy StringProxy
		{
			get { return proxy; }
		}

		internal override bool IsBound
		{
			get { return proxy != null; }
		}

		internal override string ReadText()
		{
			return proxy.GetValue();
		}

		internal override void WriteText(string text)
		{
			proxy.SetValue(text);
		}

		/// <summary>Every text is a valid string, so checking again is reading again.</summary>
		internal override void Revalidate()
		{
		}

		internal string[] Candidates()
		{
			try
			{
				return IsBound ? proxy.Enumerate() : new string[0];
			}
			catch (Exception)
			{
				return new string[0];
			}
		}

		internal override void ShowText(string text)
		{
			ComboBoxFieldBase combo = Field as ComboBoxFieldBase;
			if (combo != null) combo.ShowChoices(Candidates(), text);
			else base.ShowText(text);
		}
	}

	/// <summary>Coordinator of a descriptor set field: the names as a comma list.</summary>
	public class DescriptorSetFieldCoordinator : TextFieldCoordinator
	{
		private DescriptorSetProxy proxy;

		internal DescriptorSetFieldCoordinator(Control field) : base(field)
		{
		}

		public IDescriptorSetProxy Proxy
		{
			get { return proxy; }
			set
			{
				if (value != null && !(value is DescriptorSetProxy)) throw new ArgumentException("A DescriptorSetProxy is required.", "value");
				proxy = (DescriptorSetProxy)value;
				Refresh();
			}
		}

		internal DescriptorSetProxy SetProxy
		{
			get { return proxy; }
		}

		internal override bool IsBound
		{
			get { return proxy != null; }
		}

		internal override string ReadText()
		{
			return Itemizer.ToText(proxy.GetValue());
		}

		/// <summary>Comma-separated names; a name that is not among the choices becomes a new descriptor.</summary>
		internal override void WriteText(string text)
		{
			IDescriptorSet choices = proxy.Enumerate();
			DescriptorSet set = new DescriptorSet();
			foreach (string part in text.Split(','))
			{
				string name = part.Trim();
				if (name.Length == 0) continue;
				IDescriptor descriptor = DescriptorFinder.Find(name, choices) ?? new Descriptor(name);
				if (!set.Contains(descriptor)) set.Add(descriptor);
			}
			proxy.SetValue(set);
		}

		internal override void Revalidate()
		{
		}

		/// <summary>Adds the named choice to the set, or removes it when present.</summary>
		internal void Toggle(IDescriptor choice)
		{
			Apply(delegate
			{
				DescriptorSet set = new DescriptorSet();
				bool found = false;
				foreach (IDescriptor d in proxy.GetValue())
				{
					if (d != null && d.Name == choice.Name) found = true;
					else set.Add(d);
				}
				if (!found) set.Add(choice);
				proxy.SetValue(set);
			});
		}
	}

	/// <summary>Coordinator of a descriptor combo box: shows the chosen descriptor and lists the choices.</summary>
	public class DescriptorFieldCoordinator : TextFieldCoordinator, IDescriptorFieldCoordinator
	{
		private DescriptorProxy proxy;

		internal DescriptorFieldCoordinator(Control field) : base(field)
		{
		}

		public IDescriptorProxy Proxy
		{
			get { return proxy; }
			set
			{
				if (value != null && !(value is DescriptorProxy)) throw new ArgumentException("A DescriptorProxy is required.", "value");
				if (proxy != null) proxy.Asserted -= OnAsserted;
				proxy = (DescriptorProxy)value;
				if (proxy != null) proxy.Asserted += OnAsserted;
				Refresh();
			}
		}

		internal override bool IsBound
		{
			get { return proxy != null; }
		}

		internal override string ReadText()
		{
			IDescriptor value = proxy.GetValue();
			if (value != null) return Itemizer.ToText(value);
			return proxy.GetScript() ?? string.Empty;
		}

		/// <summary>Text naming a choice selects it; other text goes to SetScript unless the field allows only choices.</summary>
		internal override void WriteText(string text)
		{
			IDescriptor choice = Find(text);
			if (choice != null)
			{
				proxy.SetValue(choice);
				return;
			}
			ComboBoxFieldBase combo = Field as ComboBoxFieldBase;
			if (proxy.CanScript && text.Trim().Length > 0 && (combo == null || !combo.SelectionOnly))
			{
				proxy.SetScript(text.Trim());
				return;
			}
			throw new FormatException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not one of the choices.", text));
		}

		private IDescriptor Find(string text)
		{
			IDescriptorSet choices = proxy.Enumerate();
			foreach (IDescriptor d in choices)
				if (d != null && Itemizer.ToText(d) == text) return d;
			return DescriptorFinder.Find(text.Trim(), choices);
		}

		/// <summary>Writes the current descriptor back, so that one no longer accepted is reported.</summary>
		internal override void Revalidate()
		{
			IDescriptor value = proxy.GetValue();
			if (value != null) proxy.SetValue(value);
		}

		internal object[] Choices()
		{
			try
			{
				if (!IsBound) return new object[0];
				ArrayList items = new ArrayList();
				foreach (IDescriptor d in proxy.Enumerate()) if (d != null) items.Add(d);
				return items.ToArray();
			}
			catch (Exception)
			{
				return new object[0];
			}
		}

		internal override void ShowText(string text)
		{
			ComboBoxFieldBase combo = Field as ComboBoxFieldBase;
			if (combo != null) combo.ShowChoices(Choices(), text);
			else base.ShowText(text);
		}

		/// <summary>A descriptor picked from the list.</summary>
		internal void Pick(object item)
		{
			IDescriptor choice = item as IDescriptor;
			if (choice == null || Itemizer.ToText(choice) == ShownText) return;
			Apply(delegate { proxy.SetValue(choice); });
		}
	}

	/// <summary>Coordinator of a numeric field: a number (SI prefixes allowed) or a script the proxy accepts.</summary>
	public class NumericFieldCoordinator : TextFieldCoordinator, IKeypadCoordinator
	{
		private NumericProxy proxy;
		private NumericKeyPad keypad;

		internal NumericFieldCoordinator(Control field) : base(field)
		{
		}

		public INumericProxy Proxy
		{
			get { return proxy; }
			set
			{
				if (value != null && !(value is NumericProxy)) throw new ArgumentException("A NumericProxy is required.", "value");
				if (proxy != null) proxy.Asserted -= OnAsserted;
				proxy = (NumericProxy)value;
				if (proxy != null) proxy.Asserted += OnAsserted;
				Refresh();
			}
		}

		public void SetKeypad(NumericKeyPad keypad)
		{
			this.keypad = keypad;
			TextBoxNumericField numeric = Field as TextBoxNumericField;
			if (numeric != null) numeric.UpdateKeypadButton();
		}

		internal NumericKeyPad Keypad
		{
			get { return keypad; }
		}

		internal NumericProxy NumericProxy
		{
			get { return proxy; }
		}

		internal override bool IsBound
		{
			get { return proxy != null; }
		}

		internal override string ReadText()
		{
			string script = proxy.GetScript();
			if (!string.IsNullOrEmpty(script)) return script;
			IQualifiedDouble value = proxy.GetValue();
			return value == null ? string.Empty : Itemizer.ToText(value);
		}

		internal override void WriteText(string text)
		{
			string t = text.Trim();
			string unit = proxy.GetUnit();
			if (unit.Length > 0 && t.Length > unit.Length && t.EndsWith(unit, StringComparison.Ordinal))
			{
				double stripped;
				if (QualifiedDouble.TryParse(t.Substring(0, t.Length - unit.Length), out stripped)) t = t.Substring(0, t.Length - unit.Length).Trim();
			}
			double number;
			if (QualifiedDouble.TryParse(t, out number))
			{
				SetNumber(number);
				return;
			}
			if (t.Length > 0 && proxy.CanScript)
			{
				proxy.SetScript(t);
				if (!string.IsNullOrEmpty(proxy.GetScript())) return;
			}
			throw new FormatException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not a valid numeric value.", t));
		}

		/// <summary>Sets a number, keeping the digits and resolution of the current value, and drops a script.</summary>
		private void SetNumber(double number)
		{
			if (!string.IsNullOrEmpty(proxy.GetScript())) proxy.SetScript(string.Empty);
			IQualifiedDouble current = proxy.GetValue();
			proxy.SetValue(current != null
				? new QualifiedDouble(number, current.SignificantDigits, current.Resolution, new ValidValidityQualifier())
				: new QualifiedDouble(number));
		}

		/// <summary>Writes the current script or value back, so that one no longer valid is reported.</summary>
		internal override void Revalidate()
		{
			string script = proxy.GetScript();
			if (!string.IsNullOrEmpty(script))
			{
				proxy.SetScript(script);
				return;
			}
			IQualifiedDouble value = proxy.GetValue();
			if (value != null) proxy.SetValue(value);
		}

		internal IQualifiedDouble[] Typicals()
		{
			try
			{
				return IsBound ? proxy.Enumerate() : new IQualifiedDouble[0];
			}
			catch (Exception)
			{
				return new IQualifiedDouble[0];
			}
		}

		internal string Unit()
		{
			try
			{
				return IsBound ? proxy.GetUnit() : string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		internal void PickTypical(IQualifiedDouble value)
		{
			Apply(delegate
			{
				if (!string.IsNullOrEmpty(proxy.GetScript())) proxy.SetScript(string.Empty);
				proxy.SetValue(value);
			});
		}

		internal bool CanStep
		{
			get { return proxy is ExtendedNumericProxy; }
		}

		/// <summary>Steps an extended proxy up (positive) or down.</summary>
		internal void Step(int direction)
		{
			ExtendedNumericProxy extended = proxy as ExtendedNumericProxy;
			if (extended == null) return;
			Apply(delegate
			{
				if (direction > 0) extended.Increment(1);
				else extended.Decrement(1);
			});
		}
	}

	/// <summary>
	/// Coordinator of a vector field: shows the chosen table name (or the data) and edits the table in a grid.
	/// EditStarting (cancelable) and EditEnded surround each grid edit.
	/// </summary>
	public class VectorFieldCoordinator : TextFieldCoordinator, IKeypadCoordinator
	{
		private VectorProxy proxy;
		private NumericKeyPad keypad;

		internal VectorFieldCoordinator(Control field) : base(field)
		{
		}

		public IVectorProxy Proxy
		{
			get { return proxy; }
			set
			{
				if (value != null && !(value is VectorProxy)) throw new ArgumentException("A VectorProxy is required.", "value");
				if (proxy != null) proxy.Asserted -= OnAsserted;
				proxy = (VectorProxy)value;
				if (proxy != null) proxy.Asserted += OnAsserted;
				Refresh();
			}
		}

		public event CancelEventHandler EditStarting;
		public event EventHandler EditEnded;

		public void SetKeypad(NumericKeyPad keypad)
		{
			this.keypad = keypad;
		}

		internal NumericKeyPad Keypad
		{
			get { return keypad; }
		}

		internal VectorProxy VectorProxy
		{
			get { return proxy; }
		}

		internal override bool IsBound
		{
			get { return proxy != null; }
		}

		internal override string ReadText()
		{
			if (proxy.HasFieldValues)
			{
				IDescriptor name = proxy.GetFieldValue();
				if (name != null && !string.IsNullOrEmpty(name.Name)) return Itemizer.ToText(name);
			}
			QualifiedDoubleTable data = proxy.GetData();
			return data == null ? string.Empty : Itemizer.ToText(data);
		}

		/// <summary>A table name chooses that table; otherwise the text is read as data, e.g. "[1, 2; 3, 4]".</summary>
		internal override void WriteText(string text)
		{
			string t = text.Trim();
			if (proxy.HasFieldValues)
			{
				IDescriptor name = DescriptorFinder.Find(t, proxy.EnumerateFieldValues());
				if (name != null)
				{
					proxy.SetFieldValue(name);
					return;
				}
			}
			double[,] values = ParseTable(t);
			Check(values);
			QualifiedDoubleTable current = proxy.GetData();
			proxy.SetData(new QualifiedDoubleTable(values, current != null && current.Prototype != null ? current.Prototype : new QualifiedDouble()));
		}

		/// <summary>Checks the current data against the value and dimension ranges; data that cannot be read, and an empty table
		/// (no data yet, e.g. a new symbol row), are skipped.</summary>
		internal override void Revalidate()
		{
			QualifiedDoubleTable data;
			try
			{
				data = proxy.GetData();
			}
			catch (Exception)
			{
				return;
			}
			if (data == null || data.Rows == 0) return;
			double[,] values = new double[data.Rows, data.Columns];
			for (int r = 0; r < data.Rows; r++)
				for (int c = 0; c < data.Columns; c++)
					values[r, c] = data[r, c];
			Check(values);
		}

		internal IDescriptorSet Names()
		{
			try
			{
				return IsBound && proxy.HasFieldValues ? proxy.EnumerateFieldValues() : new DescriptorSet();
			}
			catch (Exception)
			{
				return new DescriptorSet();
			}
		}

		internal void PickName(IDescriptor name)
		{
			Apply(delegate { proxy.SetFieldValue(name); });
		}

		/// <summary>Throws when a value is out of range or the row or column count is not allowed.</summary>
		internal void Check(double[,] values)
		{
			IQualifiedDoubleRange range = proxy.GetRange();
			int rows = values.GetLength(0), columns = values.GetLength(1);
			CheckCount("rows", rows, proxy.GetDimension1Range());
			if (rows > 0) CheckCount("columns", columns, proxy.GetDimension2Range());
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < columns; c++)
					if (!range.Contains(values[r, c]))
						throw new FormatException(string.Format(CultureInfo.InvariantCulture, "The value {0} (row {1}, column {2}) is out of the range {3} to {4}.",
							values[r, c], r + 1, c + 1, Text(range.Min), Text(range.Max)));
		}

		private static void CheckCount(string what, int count, IQualifiedDoubleRange range)
		{
			if (!range.Contains(count))
				throw new FormatException(string.Format(CultureInfo.InvariantCulture, "The number of {0} ({1}) is out of the range {2} to {3}.",
					what, count, Text(range.Min), Text(range.Max)));
		}

		private static string Text(IQualifiedDouble value)
		{
			return value == null ? "-" : value.ToString();
		}

		/// <summary>Reads "[a, b; c, d]" (brackets optional; rows split by ';' or new lines, cells by ',' or blanks).</summary>
		internal static double[,] ParseTable(string text)
		{
			string t = text.Trim();
			if (t.StartsWith("[")) t = t.Substring(1);
			if (t.EndsWith("]")) t = t.Substring(0, t.Length - 1);
			ArrayList rows = new ArrayList();
			foreach (string line in t.Split(';', '\n'))
			{
				if (line.Trim().Length == 0) continue;
				ArrayList cells = new ArrayList();
				foreach (string cell in line.Split(new char[] { ',', ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries))
				{
					double value;
					if (!QualifiedDouble.TryParse(cell, out value))
						throw new FormatException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not a table name or a valid numeric value.", cell));
					cells.Add(value);
				}
				rows.Add(cells);
			}
			int columns = rows.Count == 0 ? 0 : ((ArrayList)rows[0]).Count;
			double[,] values = new double[rows.Count, columns];
			for (int r = 0; r < rows.Count; r++)
			{
				ArrayList cells = (ArrayList)rows[r];
				if (cells.Count != columns) throw new FormatException("Every row of the table must have the same number of values.");
				for (int c = 0; c < columns; c++) values[r, c] = (double)cells[c];
			}
			return values;
		}

		/// <summary>Edits the data in the grid dialog; with editable false the grid only shows it.</summary>
		internal void EditInGrid(bool editable)
		{
			if (!IsBound) return;
			if (editable)
			{
				CancelEventArgs starting = new CancelEventArgs(false);
				CancelEventHandler handler = EditStarting;
				if (handler != null) handler(Field, starting);
				if (starting.Cancel) return;
			}
			try
			{
				QualifiedDoubleTable data;
				try
				{
					data = proxy.GetData();
				}
				catch (Exception e)
				{
					Notify(e);
					return;
				}
				using (VectorGridDialog dialog = new VectorGridDialog(this, data, editable))
				{
					if (dialog.ShowDialog(Field.FindForm()) == DialogResult.OK && editable)
					{
						QualifiedDoubleTable table = dialog.Result;
						Apply(delegate { proxy.SetData(table); });
					}
				}
			}
			finally
			{
				if (editable)
				{
					EventHandler ended = EditEnded;
					if (ended != null) ended(Field, EventArgs.Empty);
				}
			}
		}
	}
}
