// Stand-in for the host's Profile assembly: the user's editor preference, kept in a small XML file.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// The stored editor preference. The constructor loads it from the preference file; Record writes it back.
	/// The file is named by the environment variable APPTEST_PREFERENCE_FILE, else it is EditorPreference.xml
	/// in the folder ApplicationTestEditor of the user's application-data folder. Its content:
	/// &lt;EditorPreference&gt;&lt;General&gt;&lt;EditorMainWindow FixedLayout="false" Width="964" Height="749"/&gt;&lt;/General&gt;&lt;/EditorPreference&gt;.
	/// A missing file, a file that is not such XML, and unreadable attribute values give the defaults
	/// (fixed layout off, size 0 x 0, meaning "no size recorded").
	/// </summary>
	public class EditorPreference
	{
		public const string FileVariable = "APPTEST_PREFERENCE_FILE";

		private const string WindowPath = "/EditorPreference/General/EditorMainWindow";

		private readonly PreferenceData data = new PreferenceData();

		public EditorPreference()
		{
			string path = FilePath;
			if (!File.Exists(path))
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			try
			{
				document.Load(path);
			}
			catch (XmlException)
			{
				return;
			}
			XmlElement element = document.SelectSingleNode(WindowPath) as XmlElement;
			if (element == null)
			{
				return;
			}
			EditorMainWindowPreference window = data.General.EditorMainWindow;
			bool flag;
			int number;
			if (bool.TryParse(element.GetAttribute("FixedLayout"), out flag))
			{
				window.EditorMainWindowFixedLayout = flag;
			}
			if (int.TryParse(element.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				window.Size.Width = number;
			}
			if (int.TryParse(element.GetAttribute("Height"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			{
				window.Size.Height = number;
			}
		}

		/// <summary>The file this preference is loaded from and recorded to.</summary>
		public static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(FileVariable);
				if (!string.IsNullOrEmpty(path))
				{
					return path;
				}
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					"ApplicationTestEditor"), "EditorPreference.xml");
			}
		}

		public PreferenceData PreferenceData
		{
			get { return data; }
		}

		/// <summary>Writes the preference to the file, creating its folder when needed.</summary>
		public void Record()
		{
			string path = Path.GetFullPath(FilePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			EditorMainWindowPreference window = data.General.EditorMainWindow;
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("EditorPreference");
			XmlElement general = document.CreateElement("General");
			XmlElement element = document.CreateElement("EditorMainWindow");
			element.SetAttribute("FixedLayout", window.EditorMainWindowFixedLayout ? "true" : "false");
			element.SetAttribute("Width", window.Size.Width.ToString(CultureInfo.InvariantCulture));
			element.SetAttribute("Height", window.Size.Height.ToString(CultureInfo.InvariantCulture));
			document.AppendChild(root);
			root.AppendChild(general);
			general.AppendChild(element);
			document.Save(path);
		}
	}

	public class PreferenceData
	{
		private readonly GeneralPreference general = new GeneralPreference();

		public GeneralPreference General
		{
			get { return general; }
		}
	}

	public class GeneralPreference
	{
		private readonly EditorMainWindowPreference editorMainWindow = new EditorMainWindowPreference();

		public EditorMainWindowPreference EditorMainWindow
		{
			get { return editorMainWindow; }
		}
	}

	/// <summary>The editor window's preference: fixed layout, and the size recorded at the last close.</summary>
	public class EditorMainWindowPreference
	{
		private readonly WindowSizePreference size = new WindowSizePreference();

		public bool EditorMainWindowFixedLayout { get; set; }

		/// <summary>A reference, so that callers can assign Size.Width and Size.Height in place.</summary>
		public WindowSizePreference Size
		{
			get { return size; }
		}
	}

	public class WindowSizePreference
	{
		public int Width { get; set; }
		public int Height { get; set; }
	}
}
