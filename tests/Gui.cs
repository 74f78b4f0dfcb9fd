using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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

		public Gui()
		{
			Coordinator = new ApplicationTestCreationCoordinator(Fixture, null, null, null, new ParameterUIProvider(), new Size(640, 400));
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
			field.Focus();
			field.Parent.SelectNextControl(field, true, true, true, true);
			Application.DoEvents();
		}

		public void Dispose()
		{
			foreach (TestCreationForm window in Windows) window.Dispose();
			Host.Dispose();
		}
	}
}
