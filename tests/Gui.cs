using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Creation.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using HostStandIns;

namespace ApplicationTest.Tests
{
	/// <summary>Opens editor windows the way the host does and finds their controls by name.</summary>
	public sealed class Gui : IDisposable
	{
		public readonly ApplicationTestSetupFixture Fixture = new ApplicationTestSetupFixture("I-V", "C-V");
		public readonly ApplicationTestCreationCoordinator Coordinator;
		public readonly Form Host = new Form();
		public readonly Messages Messages = new Messages();

		public Gui()
		{
			Coordinator = new ApplicationTestCreationCoordinator(Fixture, null, null, null, new ParameterUIProvider(), new Size(640, 400));
			Coordinator.SetMessenger(Messages);
			Host.Show();
		}

		public TestCreationForm[] Windows { get { return Application.OpenForms.OfType<TestCreationForm>().ToArray(); } }

		public TestCreationForm New()
		{
			Coordinator.CreateDefinition(Host);
			Application.DoEvents();
			return Windows.Last();
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true).Single();
		}

		/// <summary>Types text into a field and leaves it, as a user does.</summary>
		public static void Type(Control field, string text)
		{
			field.Focus();
			field.Text = text;
			field.Parent.SelectNextControl(field, true, true, true, true);
			Application.DoEvents();
		}

		/// <summary>Runs the action on the next modal form of type T once it is shown (dialogs, message boxes).</summary>
		public static void WhenShown<T>(Action<T> action) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
				if (form == null) return;
				timer.Dispose();
				action(form);
			};
			timer.Start();
		}

		/// <summary>Answers the next message box by clicking its button with the given text.</summary>
		public static List<string> Answer(string buttonText)
		{
			List<string> texts = new List<string>();
			WhenShown<Form>(box =>
			{
				texts.AddRange(All(box).Where(c => c is Label).Select(c => c.Text));
				All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
			});
			return texts;
		}

		public static IEnumerable<Control> All(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child)) yield return grandChild;
			}
		}

		/// <summary>The item of the window's menu bar with the given name (e.g. "saveToolStripMenuItem", "menuEdit_Cut").</summary>
		public static ToolStripMenuItem MenuItem(Form window, string name)
		{
			IEnumerable<ToolStripMenuItem> menus = window.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>();
			return menus.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name);
		}

		/// <summary>Presses a Browse button and answers its file dialog as a user does: opens the file's folder, then the file (Mono's
		/// dialog refuses a full path while it shows a folder that does not exist, e.g. a missing Desktop). A notice the dialog shows is
		/// answered with its first button. Each press waits half a second (Mono's file view can hang when the dialog closes while it still
		/// fills itself) and comes after the tick, so that the timer also reaches a notice the press shows.</summary>
		public static void ChooseFile(Button browse, string path)
		{
			Timer timer = new Timer { Interval = 50 };
			int ticks = 0;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
				if (top == null) return;
				Button open = All(top).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
				if (open == null) All(top).OfType<Button>().First().PerformClick();
				if (open == null || ++ticks % 10 != 0) return;
				All(top).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = ticks % 20 == 10 ? System.IO.Path.GetDirectoryName(path) : path;
				top.BeginInvoke((MethodInvoker)open.PerformClick);
			};
			timer.Start();
			browse.PerformClick();
			timer.Dispose();
		}

		public void Dispose()
		{
			foreach (TestCreationForm window in Windows) window.Dispose();
			Host.Dispose();
		}
	}

	/// <summary>A messenger that records what the editor reports instead of showing it.</summary>
	public sealed class Messages : IMessenger
	{
		public readonly List<string> Texts = new List<string>();
		public void Notify(Exception e) { Texts.Add(e.Message); }
		public void Notify(string message) { Texts.Add(message); }
	}
}
