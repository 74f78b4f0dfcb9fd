// Stand-in for the host's GuiModels assembly: pop-up keypad that types digits, signs and function/variable names into a field.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A small modal keypad for one text box at a time: digits, point, exponent, sign, backspace, Clear and
	/// Enter, and the function and variable names given by the two queries. Each press edits the text box
	/// directly; Enter keeps the text, Cancel (or Esc) puts the old text back.
	/// </summary>
	public class NumericKeyPad
	{
		public delegate string[] FunctionsQuery();
		public delegate string[] VariablesQuery();

		private FunctionsQuery functionsQuery;
		private VariablesQuery variablesQuery;

		public NumericKeyPad()
		{
		}

		public void SetFunctionsQuery(FunctionsQuery query)
		{
			functionsQuery = query;
		}

		public void SetVariablesQuery(VariablesQuery query)
		{
			variablesQuery = query;
		}

		/// <summary>Shows the keypad under target; true when closed with Enter.</summary>
		internal bool Show(TextBox target)
		{
			if (target == null || target.ReadOnly || !target.Enabled) return false;
			string oldText = target.Text;
			int oldStart = target.SelectionStart, oldLength = target.SelectionLength;
			FunctionsQuery functions = functionsQuery;
			VariablesQuery variables = variablesQuery;
			string[] functionNames = Query(delegate { return functions != null ? functions() : null; });
			string[] variableNames = Query(delegate { return variables != null ? variables() : null; });
			using (KeyPadForm form = new KeyPadForm(target, functionNames, variableNames))
			{
				if (form.ShowDialog(target.FindForm()) == DialogResult.OK) return true;
			}
			target.Text = oldText;
			target.Select(oldStart, oldLength);
			return false;
		}

		private static string[] Query(Func<string[]> query)
		{
			try
			{
				return query() ?? new string[0];
			}
			catch (Exception)
			{
				// A failing query only leaves its list empty; the keypad stays usable.
				return new string[0];
			}
		}

		private sealed class KeyPadForm : Form
		{
			private readonly TextBox target;
			private readonly TextBox display;

			internal KeyPadForm(TextBox target, string[] functions, string[] variables)
			{
				this.target = target;
				Text = "Keypad";
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				ShowInTaskbar = false;
				MaximizeBox = false;
				MinimizeBox = false;
				KeyPreview = true;
				StartPosition = FormStartPosition.Manual;
				Font = new Font("Tahoma", 9F);
				ClientSize = new Size(420, 212);

				display = new TextBox();
				display.ReadOnly = true;
				display.TabStop = false;
				display.Bounds = new Rectangle(6, 6, 408, 22);
				Controls.Add(display);

				string[] keys = { "7", "8", "9", "BS", "4", "5", "6", "Clear", "1", "2", "3", "+/-", "0", ".", "E", "" };
				for (int i = 0; i < keys.Length; i++)
				{
					if (keys[i].Length == 0) continue;
					Button key = new Button();
					key.Text = keys[i];
					key.TabStop = false;
					key.Bounds = new Rectangle(6 + (i % 4) * 46, 34 + (i / 4) * 36, 44, 34);
					key.Click += new EventHandler(key_Click);
					Controls.Add(key);
				}
				Button enter = new Button();
				enter.Text = "Enter";
				enter.DialogResult = DialogResult.OK;
				enter.Bounds = new Rectangle(6, 178, 90, 28);
				Controls.Add(enter);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Bounds = new Rectangle(98, 178, 90, 28);
				Controls.Add(cancel);
				AcceptButton = enter;
				CancelButton = cancel;

				AddList("Functions", functions, 196);
				AddList("Variables", variables, 308);

				Point below = target.PointToScreen(new Point(0, target.Height));
				Rectangle screen = Screen.FromControl(target).WorkingArea;
				Location = new Point(Math.Max(screen.Left, Math.Min(below.X, screen.Right - Width)),
					below.Y + Height <= screen.Bottom ? below.Y : Math.Max(screen.Top, below.Y - target.Height - Height));
				ShowText();
			}

			private void AddList(string caption, string[] names, int left)
			{
				Label label = new Label();
				label.Text = caption;
				label.Bounds = new Rectangle(left, 34, 106, 16);
				Controls.Add(label);
				ListBox list = new ListBox();
				list.Bounds = new Rectangle(left, 52, 106, 154);
				list.TabStop = false;
				list.Items.AddRange(names);
				list.Click += new EventHandler(list_Click);
				Controls.Add(list);
			}

			private void list_Click(object sender, EventArgs e)
			{
				ListBox list = (ListBox)sender;
				if (list.SelectedItem != null) Insert(list.SelectedItem.ToString());
			}

			private void key_Click(object sender, EventArgs e)
			{
				string key = ((Button)sender).Text;
				if (key == "BS") Backspace();
				else if (key == "Clear") target.Text = string.Empty;
				else if (key == "+/-") ToggleSign();
				else Insert(key);
				ShowText();
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				char c = e.KeyChar;
				if (char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '+' || c == '*' || c == '/' || c == '(' || c == ')' || c == ',')
				{
					Insert(c.ToString());
					e.Handled = true;
				}
				else if (c == '\b')
				{
					Backspace();
					e.Handled = true;
				}
				ShowText();
				base.OnKeyPress(e);
			}

			private void Insert(string text)
			{
				target.SelectedText = text;
				ShowText();
			}

			private void Backspace()
			{
				if (target.SelectionLength == 0 && target.SelectionStart > 0)
					target.Select(target.SelectionStart - 1, 1);
				target.SelectedText = string.Empty;
			}

			private void ToggleSign()
			{
				string text = target.Text;
				if (text.StartsWith("-")) text = text.Substring(1);
				else if (text.StartsWith("+")) text = "-" + text.Substring(1);
				else text = "-" + text;
				target.Text = text;
				target.Select(text.Length, 0);
			}

			private void ShowText()
			{
				display.Text = target.Text;
			}
		}
	}
}
