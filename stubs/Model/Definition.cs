// Stand-in for the host's application test model: a test definition with its profile, parameters, program and analysis.
using System;
using System.Collections.Generic;
using System.Drawing;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>Gives the test's icon as a bitmap, or a plain generated one when the test has no icon.</summary>
	[Serializable]
	public class ApplicationTestIconBearer : IApplicationTestIconBearer
	{
		public const int DefaultSize = 32;
		private readonly ApplicationTestProfile profile;

		public ApplicationTestIconBearer(ApplicationTestProfile profile)
		{
			if (profile == null) throw new ArgumentNullException("profile");
			this.profile = profile;
		}

		/// <summary>A new bitmap each call (the caller may dispose it); never null.</summary>
		public Image CreateBitmap()
		{
			Image icon = profile.IconLoader == null ? null : profile.IconLoader.Image;
			if (icon != null) return new Bitmap(icon);

			Bitmap bitmap = new Bitmap(DefaultSize, DefaultSize);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Transparent);
				g.FillRectangle(Brushes.White, 6, 2, 20, 27);
				g.DrawRectangle(Pens.DimGray, 6, 2, 20, 27);
				for (int y = 8; y <= 23; y += 5) g.DrawLine(Pens.SteelBlue, 10, y, 22, y);
			}
			return bitmap;
		}
	}

	[Serializable]
	public class ApplicationTestProfile : IApplicationTestProfile
	{
		private string name;
		private string description = string.Empty;
		private bool readOnly;
		private string password = string.Empty;
		private ApplicationTestCategorySet categories = new ApplicationTestCategorySet();
		private RasterImageLoader iconLoader = new RasterImageLoader();
		private ApplicationTestIconBearer iconBearer;

		public ApplicationTestProfile() : this(string.Empty) {}

		public ApplicationTestProfile(string name)
		{
			this.name = name ?? string.Empty;
			iconBearer = new ApplicationTestIconBearer(this);
		}

		/// <summary>The test name.</summary>
		public string Name { get { return name; } set { name = value ?? string.Empty; } }
		public string Description { get { return description; } set { description = value ?? string.Empty; } }

		/// <summary>A read-only test cannot be saved; the library manager sets this.</summary>
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }

		/// <summary>The test's password; string.Empty means the test is not locked.</summary>
		public string Password { get { return password; } set { password = value ?? string.Empty; } }

		public IApplicationTestCategorySet Categories { get { return categories; } }

		public RasterImageLoader IconLoader
		{
			get { return iconLoader; }
			set { iconLoader = value ?? new RasterImageLoader(); }
		}

		public IApplicationTestIconBearer IconBearer { get { return iconBearer; } }
	}

	/// <summary>The test program: its lines of program text.</summary>
	[Serializable]
	public class ApplicationTestProcedure : IApplicationTestProcedure
	{
		private string[] lines = new string[0];

		public string[] Lines
		{
			get { return (string[])lines.Clone(); }
			set { lines = value == null ? new string[0] : (string[])value.Clone(); }
		}
	}

	[Serializable]
	public class ApplicationTestDefinition : IApplicationTestDefinition
	{
		/// <summary>The functions that parameter and analysis expressions may use.</summary>
		private static readonly string[] functions = { "abs", "sqrt", "log", "exp", "sin", "cos", "max", "min" };

		private readonly ApplicationTestProfile profile;
		private readonly ParameterDefinitionSet dutParameters;
		private readonly ParameterDefinitionSet testParameters;
		private readonly ApplicationTestProcedure procedure = new ApplicationTestProcedure();
		private readonly AnalysisDefinition analysis;

		public ApplicationTestDefinition() : this(string.Empty) {}

		public ApplicationTestDefinition(string name)
		{
			profile = new ApplicationTestProfile(name);
			dutParameters = new ParameterDefinitionSet(ParameterTypeSet.CreateForDut(), "DutParam");
			testParameters = new ParameterDefinitionSet(ParameterTypeSet.CreateForTest(), "Param");
			dutParameters.Sibling = testParameters;
			testParameters.Sibling = dutParameters;
			testParameters.SeesSibling = true;
			analysis = new AnalysisDefinition(this);
		}

		public IApplicationTestProfile Profile { get { return profile; } }
		public IParameterDefinitionSet DutParameters { get { return dutParameters; } }
		public IParameterDefinitionSet TestParameters { get { return testParameters; } }
		public IApplicationTestProcedure Procedure { get { return procedure; } }
		public IAnalysisDefinition Analysis { get { return analysis; } }

		/// <summary>Throws NlsException for an inconsistent definition: no test name, a parameter without a name,
		/// a name used twice (DUT and test parameters together), a parameter value its settings do not allow, or an inconsistent analysis.</summary>
		public void Verify()
		{
			if (profile.Name.Trim().Length == 0) throw new NlsException("The test has no name.");
			List<string> names = new List<string>();
			foreach (ParameterDefinitionSet set in new ParameterDefinitionSet[] { dutParameters, testParameters })
			{
				foreach (string name in set.GetNames())
				{
					if (name.Trim().Length == 0)
						throw new NlsException(set == dutParameters ? "A DUT parameter has no name." : "A test parameter has no name.");
					if (names.Contains(name)) throw new DuplicateNameException(name);
					names.Add(name);
				}
			}
			dutParameters.VerifyParameters();
			testParameters.VerifyParameters();
			analysis.Verify();
		}

		public string[] QueryFunctionsForDutParameters() { return QueryFunctions(); }

		/// <summary>DUT parameter expressions may use the DUT parameters.</summary>
		public string[] QueryVariablesForDutParameters() { return NonEmpty(dutParameters.GetNames()); }

		public string[] QueryFunctionsForTestParameters() { return QueryFunctions(); }

		/// <summary>Test parameter expressions may use the DUT and the test parameters.</summary>
		public string[] QueryVariablesForTestParameters()
		{
			List<string> names = new List<string>(NonEmpty(dutParameters.GetNames()));
			names.AddRange(NonEmpty(testParameters.GetNames()));
			return names.ToArray();
		}

		internal static string[] QueryFunctions() { return (string[])functions.Clone(); }

		internal static string[] NonEmpty(string[] names)
		{
			List<string> result = new List<string>();
			foreach (string name in names)
				if (name.Trim().Length > 0 && !result.Contains(name)) result.Add(name);
			return result.ToArray();
		}
	}
}
