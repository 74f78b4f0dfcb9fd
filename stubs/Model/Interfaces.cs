// Stand-in for the host's application test service interface: the contract of test definitions, their parameters, analysis and library.
using System;
using System.Collections;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	// ---- library -------------------------------------------------------------------------

	public interface IApplicationTestSetupFixture
	{
		IApplicationTestCatalog Catalog { get; }
		IApplicationTestDefinition CreateDefinition();
		IApplicationTestDefinition GetSetupDefinition();
		IApplicationTestDefinition RecallDefinition(IApplicationTestDescriptor descriptor);
		IApplicationTestDescriptor StoreDefinition(IApplicationTestDefinition definition);
		void AssertUniqueness(IApplicationTestDefinition definition);
		void SetUpForDebugging(IApplicationTestDefinition definition);
	}

	public interface IApplicationTestCatalog
	{
		IApplicationTestCategorySet Categories { get; }
		DateTime ChangeTime { get; }
		IApplicationTestDescriptor[] Categorize();
	}

	public interface IApplicationTestCategory : IDescriptor
	{
		bool Enabled { get; set; }
	}

	public interface IApplicationTestCategorySet : IDescriptorSet
	{
		new IApplicationTestCategory this[int index] { get; }
		void Add(string name, string description);
		void Remove(IApplicationTestCategory category);
		IApplicationTestCategory[] ToArray();
		IDescriptorSet CreateUnion(IApplicationTestCategorySet other);
	}

	public interface IApplicationTestIconBearer
	{
		System.Drawing.Image CreateBitmap();
	}

	public interface IApplicationTestProfile
	{
		string Name { get; set; }
		string Description { get; set; }
		bool ReadOnly { get; }
		string Password { get; }
		IApplicationTestCategorySet Categories { get; }
		RasterImageLoader IconLoader { get; set; }
		IApplicationTestIconBearer IconBearer { get; }
	}

	public interface IApplicationTestDescriptor : IDescriptor
	{
		IApplicationTestProfile Profile { get; }
	}

	// ---- definition ----------------------------------------------------------------------

	/// <summary>The test program of a definition: its lines of program text.</summary>
	public interface IApplicationTestProcedure
	{
		string[] Lines { get; set; }
	}

	public interface IApplicationTestDefinition
	{
		IApplicationTestProfile Profile { get; }
		IParameterDefinitionSet DutParameters { get; }
		IParameterDefinitionSet TestParameters { get; }
		IApplicationTestProcedure Procedure { get; }
		IAnalysisDefinition Analysis { get; }
		void Verify();
		string[] QueryFunctionsForDutParameters();
		string[] QueryVariablesForDutParameters();
		string[] QueryFunctionsForTestParameters();
		string[] QueryVariablesForTestParameters();
	}

	// ---- parameters ----------------------------------------------------------------------

	public interface IParameterDefinitionSet
	{
		int Count { get; }
		IParameterDefinition this[int index] { get; }
		IParameterDefinition Add();
		IParameterDefinition Insert(int index);
		int IndexOf(IParameterDefinition definition);
		void Remove(IParameterDefinition definition);
		void Move(IParameterDefinition definition, int delta);
		void Copy(int index);
		bool ItemClipped { get; }
		RasterImageLoader DiagramLoader { get; set; }
	}

	public interface IParameterType : IDescriptor {}
	public interface IParameterTypeSet : IDescriptorSet {}

	public interface IParameterDefinition
	{
		IParameter Model { get; }
		IParameterType Type { get; set; }
		IParameterTypeSet Types { get; }
	}

	public enum ParameterAlignmentPivot { TopLeft, Center }

	public interface IParameterAlignment
	{
		ParameterAlignmentPivot Pivot { get; set; }
		IntegralQualifiedDouble Left { get; set; }
		IntegralQualifiedDouble Top { get; set; }
		IntegralQualifiedDouble Width { get; set; }
		bool Optional { get; set; }
	}

	public interface IParameterScript {}

	public interface IParameter
	{
		string Name { get; set; }
		string Description { get; set; }
		IParameterAlignment Alignment { get; }
	}

	/// <summary>A parameter of numbers: their allowed range and how they are shown.</summary>
	public interface IRangedParameter : IParameter
	{
		IQualifiedDoubleRange Range { get; }
		int Digits { get; set; }
		double Resolution { get; set; }
		PhysicalUnit Unit { get; set; }
	}

	public interface INumericParameter : IRangedParameter
	{
		QualifiedDouble Value { get; set; }
		string ValueScript { get; set; }
		IQualifiedDouble[] Typicals { get; set; }
		QualifiedDoubleWithAlias[] Symbolics { get; set; }
	}

	public interface IStringParameter : IParameter
	{
		string Value { get; set; }
		string ValueScript { get; set; }
		string[] Values { get; set; }
	}

	public interface IResourceParameter : IParameter
	{
		IResourceDescriptor Value { get; set; }
		IResourceDescriptorSet Values { get; }
		IResourceQualifierSet Qualifiers { get; }
		IResourceQualifierSet Selection { get; set; }
	}

	public interface IVectorParameter : IRangedParameter
	{
		IDescriptor Value { get; set; }
		IDescriptorSet Values { get; }
		void SetValue(QualifiedDoubleTable table);
		QualifiedDoubleTable GetValue();
		IQualifiedDoubleRange Dimension1Range { get; }
		IQualifiedDoubleRange Dimension2Range { get; }
		QualifiedDoubleTable GetTable(IDescriptor name);
		void SetTable(IDescriptor name, QualifiedDoubleTable table);
		void AddTable(IDescriptor name);
		void RemoveTable(IDescriptor name);
		void RenameTable(IDescriptor oldName, IDescriptor newName);
		void MoveTable(IDescriptor name, int index);
	}

	public interface IALWaveformParameter : IParameter
	{
		IAlwgData Value { get; }
	}

	// ---- analysis ------------------------------------------------------------------------

	public interface IAnalysisDefinition
	{
		bool Enabled { get; set; }
		IDisplayDefinition Display { get; }
		IXYGraphDefinition Graph { get; }
		IListDisplayDefinition List { get; }
		IScalarOutputDefinition Scalar { get; }
		IOutputParameterAllocationSet Vectors { get; }
		IOutputParameterAllocationSet Scalars { get; }
		string[] QueryFunctions();
		string[] QueryVariables();
		void Verify();
	}

	public interface IDisplayDefinition
	{
		IDescriptor MultipleAllocation { get; set; }
		IDescriptorSet MultipleAllocations { get; }
	}

	public interface IOutputParameterAllocation
	{
		string Name { get; set; }
		PhysicalUnit Unit { get; set; }
		string Description { get; set; }
	}

	public interface IOutputParameterAllocationSet
	{
		int Count { get; }
		IOutputParameterAllocation this[int index] { get; }
		IOutputParameterAllocation Add();
		void Remove(IOutputParameterAllocation item);
		void Move(IOutputParameterAllocation item, int delta);
	}

	/// <summary>An ordered list of rows that the analysis panes edit.</summary>
	public interface IAnalysisRowSet
	{
		int Count { get; }
		void Remove(int index);
		void Move(int index, int delta);
	}

	/// <summary>One axis of the XY graph: which variable, its scale and its range.</summary>
	public interface IXYGraphAxis
	{
		string Axis { get; set; }          // "X", "Y1", "Y2", ...
		string Name { get; set; }          // the vector variable plotted on it
		bool Logarithmic { get; set; }
		string Min { get; set; }           // expressions (numbers, or functions and variables)
		string Max { get; set; }
	}

	public interface IXYGraphDefinition : IAnalysisRowSet
	{
		IXYGraphAxis this[int index] { get; }
		IXYGraphAxis Add();
	}

	/// <summary>One column of the list display: the variable listed.</summary>
	public interface IListDisplayItem
	{
		string Name { get; set; }
	}

	public interface IListDisplayDefinition : IAnalysisRowSet
	{
		IListDisplayItem this[int index] { get; }
		IListDisplayItem Add();
	}

	/// <summary>One output parameter: its name and the expression that computes it.</summary>
	public interface IScalarOutput
	{
		string Name { get; set; }
		string Expression { get; set; }
	}

	public interface IScalarOutputDefinition : IAnalysisRowSet
	{
		IScalarOutput this[int index] { get; }
		IScalarOutput Add();
	}
}
