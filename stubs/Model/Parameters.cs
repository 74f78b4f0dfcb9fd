// Stand-in for the host's application test model: parameter definitions, their kinds (numeric, string, resource, vector, waveform) and layout.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>A parameter kind, named as the editor shows it.</summary>
	[Serializable]
	public class ParameterType : Descriptor, IParameterType
	{
		public const string NumericName = "Numeric";
		public const string StringName = "String";
		public const string ResourceName = "Resource";
		public const string VectorName = "Vector";
		public const string ALWaveformName = "AL Waveform";

		public ParameterType(string name) : base(name) {}

		/// <summary>A new parameter of this kind with its default settings.</summary>
		internal ParameterModel CreateModel()
		{
			switch (Name)
			{
				case NumericName: return new NumericParameter();
				case StringName: return new StringParameter();
				case ResourceName: return new ResourceParameter();
				case VectorName: return new VectorParameter();
				case ALWaveformName: return new ALWaveformParameter();
			}
			throw new ArgumentOutOfRangeException("Name", Name, "Unknown parameter type.");
		}
	}

	[Serializable]
	public class ParameterTypeSet : DescriptorSet, IParameterTypeSet
	{
		public ParameterTypeSet(params string[] names)
		{
			foreach (string name in names) Add(new ParameterType(name));
		}

		/// <summary>DUT parameters are numeric only.</summary>
		public static ParameterTypeSet CreateForDut()
		{
			return new ParameterTypeSet(ParameterType.NumericName);
		}

		public static ParameterTypeSet CreateForTest()
		{
			return new ParameterTypeSet(ParameterType.NumericName, ParameterType.StringName, ParameterType.ResourceName,
				ParameterType.VectorName, ParameterType.ALWaveformName);
		}
	}

	/// <summary>Where the parameter's field sits on the parameter pane (whole pixels).</summary>
	[Serializable]
	public class ParameterAlignment : IParameterAlignment
	{
		public const int DefaultWidth = 80;

		private ParameterAlignmentPivot pivot = ParameterAlignmentPivot.TopLeft;
		private double left;
		private double top;
		private double width = DefaultWidth;
		private bool optional;

		public ParameterAlignmentPivot Pivot { get { return pivot; } set { pivot = value; } }
		public IntegralQualifiedDouble Left { get { return new IntegralQualifiedDouble(left); } set { left = Whole(value); } }
		public IntegralQualifiedDouble Top { get { return new IntegralQualifiedDouble(top); } set { top = Whole(value); } }
		public IntegralQualifiedDouble Width { get { return new IntegralQualifiedDouble(width); } set { width = Whole(value); } }
		public bool Optional { get { return optional; } set { optional = value; } }

		internal ParameterAlignment Copy()
		{
			return (ParameterAlignment)MemberwiseClone();
		}

		private static double Whole(IQualifiedDouble value)
		{
			if (value == null) throw new ArgumentNullException("value");
			return Math.Round(value.Value);
		}
	}

	/// <summary>What every parameter kind has: name, description and pane alignment.</summary>
	[Serializable]
	public abstract class ParameterModel : IParameter
	{
		private string name = string.Empty;
		private string description = string.Empty;
		private ParameterAlignment alignment = new ParameterAlignment();
		[NonSerialized] private ParameterDefinitionSet owner;

		public string Name { get { return name; } set { name = value ?? string.Empty; } }
		public string Description { get { return description; } set { description = value ?? string.Empty; } }
		public IParameterAlignment Alignment { get { return alignment; } }

		/// <summary>The set holding the parameter; its names are the variables a value expression may use (none known while null).</summary>
		internal ParameterDefinitionSet Owner { get { return owner; } set { owner = value; } }

		/// <summary>Takes over name, description and alignment of the parameter this one replaces.</summary>
		internal void TakeCommonFrom(ParameterModel other)
		{
			name = other.name;
			description = other.description;
			alignment = other.alignment.Copy();
			owner = other.owner;
		}

		/// <summary>Throws NlsException when the parameter's own settings contradict each other.</summary>
		internal virtual void Verify() {}

		public override string ToString() { return name; }

		internal static string Format(double value)
		{
			return value.ToString("G6", CultureInfo.InvariantCulture);
		}

		internal static string Format(IQualifiedDoubleRange range)
		{
			return (range.Min == null ? "-inf" : Format(range.Min.Value)) + " to " + (range.Max == null ? "+inf" : Format(range.Max.Value));
		}
	}

	/// <summary>What the parameters of numbers (numeric and vector) have: the allowed range, significant digits, resolution and unit.</summary>
	[Serializable]
	public abstract class RangedParameter : ParameterModel, IRangedParameter
	{
		private QualifiedDoubleRange range = new QualifiedDoubleRange(-1e9, 1e9);
		private int digits = 6;
		private double resolution = 1e-15;
		private PhysicalUnit unit = PhysicalUnit.Parse(string.Empty);

		/// <summary>The allowed values; callers change its Min and Max in place.</summary>
		public IQualifiedDoubleRange Range { get { return range; } }

		public int Digits
		{
			get { return digits; }
			set
			{
				if (value < 1 || value > 15) throw new NlsException("The number of significant digits must be 1 to 15.");
				digits = value;
			}
		}

		public double Resolution
		{
			get { return resolution; }
			set
			{
				if (!(value >= 0.0) || double.IsInfinity(value)) throw new NlsException("The resolution must be zero or a positive number.");
				resolution = value;
			}
		}

		public PhysicalUnit Unit { get { return unit; } set { unit = value ?? PhysicalUnit.Parse(string.Empty); } }

		/// <summary>A value with the parameter's digits and resolution.</summary>
		protected QualifiedDouble Qualify(double x)
		{
			return new QualifiedDouble(x, digits, resolution, new ValidValidityQualifier());
		}

		/// <summary>Throws NlsException when x is outside Range; what names the value in the message.</summary>
		protected void CheckInRange(double x, string what)
		{
			if (!range.Contains(x))
				throw new NlsException(what + " " + Format(x) + " of parameter \"" + Name + "\" is outside its range (" + Format(range) + ").");
		}
	}

	[Serializable]
	public class NumericParameter : RangedParameter, INumericParameter
	{
		private double value;
		private string valueScript = string.Empty;
		private double[] typicals = new double[0];
		private double[] symbolValues = new double[0];
		private string[] symbolAliases = new string[0];

		/// <summary>The default value, qualified with the parameter's digits and resolution. The setter refuses a value outside Range.</summary>
		public QualifiedDouble Value
		{
			get { return Qualify(value); }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				CheckInRange(value.Value, "The default value");
				this.value = value.Value;
			}
		}

		/// <summary>An expression of numbers, functions and variables that gives the value; empty when Value is used. The setter refuses an invalid one.</summary>
		public string ValueScript
		{
			get { return valueScript; }
			set { valueScript = ValueExpression.Check(value, ApplicationTestDefinition.QueryFunctions(), Owner == null ? null : Owner.VariableNames()); }
		}

		public IQualifiedDouble[] Typicals
		{
			get
			{
				IQualifiedDouble[] result = new IQualifiedDouble[typicals.Length];
				for (int i = 0; i < result.Length; i++) result[i] = Qualify(typicals[i]);
				return result;
			}
			set
			{
				IQualifiedDouble[] source = value ?? new IQualifiedDouble[0];
				double[] values = new double[source.Length];
				for (int i = 0; i < source.Length; i++)
				{
					if (source[i] == null) throw new ArgumentNullException("value");
					CheckInRange(source[i].Value, "The typical value");
					values[i] = source[i].Value;
				}
				typicals = values;
			}
		}

		public QualifiedDoubleWithAlias[] Symbolics
		{
			get
			{
				QualifiedDoubleWithAlias[] result = new QualifiedDoubleWithAlias[symbolValues.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = new QualifiedDoubleWithAlias(symbolValues[i], Digits, Resolution, new ValidValidityQualifier(), symbolAliases[i]);
				return result;
			}
			set
			{
				QualifiedDoubleWithAlias[] source = value ?? new QualifiedDoubleWithAlias[0];
				double[] values = new double[source.Length];
				string[] aliases = new string[source.Length];
				for (int i = 0; i < source.Length; i++)
				{
					if (source[i] == null) throw new ArgumentNullException("value");
					string alias = source[i].Alias == null ? string.Empty : source[i].Alias.Trim();
					if (alias.Length == 0) throw new NlsException("Every symbol of \"" + Name + "\" needs a name.");
					if (Array.IndexOf(aliases, alias, 0, i) >= 0) throw new DuplicateNameException(alias);
					CheckInRange(source[i].Value, "The value of symbol \"" + alias + "\"");
					values[i] = source[i].Value;
					aliases[i] = alias;
				}
				symbolValues = values;
				symbolAliases = aliases;
			}
		}

		internal override void Verify()
		{
			CheckInRange(value, "The default value");
		}
	}

	[Serializable]
	public class StringParameter : ParameterModel, IStringParameter
	{
		private string value = string.Empty;
		private string valueScript = string.Empty;
		private string[] values = new string[0];

		public string Value { get { return value; } set { this.value = value ?? string.Empty; } }
		public string ValueScript { get { return valueScript; } set { valueScript = value ?? string.Empty; } }

		/// <summary>The typical values offered for the default.</summary>
		public string[] Values
		{
			get { return (string[])values.Clone(); }
			set
			{
				string[] source = value ?? new string[0];
				string[] copy = new string[source.Length];
				for (int i = 0; i < source.Length; i++) copy[i] = source[i] ?? string.Empty;
				values = copy;
			}
		}
	}

	/// <summary>An instrument resource (channel) chosen among the resources of the selected resource types.</summary>
	[Serializable]
	public class ResourceParameter : ParameterModel, IResourceParameter
	{
		/// <summary>The resource types of the stand-in instrument, each followed by its resources.</summary>
		private static readonly string[][] inventory =
		{
			new string[] { "SMU", "SMU1", "SMU2", "SMU3", "SMU4" },
			new string[] { "CMU", "CMU1" },
			new string[] { "GNDU", "GNDU" },
		};

		private List<string> selection = new List<string>();	// names of the selected types; empty = the void type
		private string value;

		public ResourceParameter()
		{
			selection.Add(inventory[0][0]);
			value = inventory[0][1];
		}

		/// <summary>All resource types the instrument has.</summary>
		public IResourceQualifierSet Qualifiers
		{
			get
			{
				ResourceQualifierSet set = new ResourceQualifierSet();
				foreach (string[] type in inventory) set.Add(new ResourceQualifier(type[0]));
				return set;
			}
		}

		/// <summary>The selected resource types; a set holding only the void type means no restriction.</summary>
		public IResourceQualifierSet Selection
		{
			get
			{
				ResourceQualifierSet set = new ResourceQualifierSet();
				if (selection.Count == 0) set.Add(new VoidResourceQualifier());
				foreach (string name in selection) set.Add(new ResourceQualifier(name));
				return set;
			}
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				List<string> names = new List<string>();
				foreach (IDescriptor item in value)
				{
					if (item == null || item is VoidResourceQualifier) continue;
					if (FindType(item.Name) == null) throw new NlsException("\"" + item.Name + "\" is no resource type of this instrument.");
					if (!names.Contains(item.Name)) names.Add(item.Name);
				}
				selection = names;
				if (FindResource(this.value) == null) this.value = FirstResource();
			}
		}

		/// <summary>The resources of the selected types (all resources when no type is selected).</summary>
		public IResourceDescriptorSet Values
		{
			get
			{
				ResourceDescriptorSet set = new ResourceDescriptorSet();
				foreach (string[] type in inventory)
				{
					if (selection.Count > 0 && !selection.Contains(type[0])) continue;
					for (int i = 1; i < type.Length; i++) set.Add(new ResourceDescriptor(type[i]));
				}
				return set;
			}
		}

		public IResourceDescriptor Value
		{
			get { return value == null ? null : new ResourceDescriptor(value); }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (FindResource(value.Name) == null)
					throw new NlsException("\"" + value.Name + "\" is not a resource of the selected resource types of parameter \"" + Name + "\".");
				this.value = value.Name;
			}
		}

		internal override void Verify()
		{
			if (FindResource(value) == null) throw new NlsException("Parameter \"" + Name + "\" has no valid resource as its default.");
		}

		private static string[] FindType(string name)
		{
			foreach (string[] type in inventory)
				if (type[0] == name) return type;
			return null;
		}

		private IDescriptor FindResource(string name)
		{
			return name == null ? null : DescriptorFinder.Find(name, Values);
		}

		private string FirstResource()
		{
			IResourceDescriptorSet values = Values;
			return values.Count == 0 ? null : values[0].Name;
		}
	}

	/// <summary>A vector (table) parameter: named tables of numbers, one of which is the default.</summary>
	[Serializable]
	public class VectorParameter : RangedParameter, IVectorParameter
	{
		private List<string> names = new List<string>();
		private List<double[,]> tables = new List<double[,]>();
		private string value;
		private QualifiedDoubleRange dimension1 = new QualifiedDoubleRange(1, 100);
		private QualifiedDoubleRange dimension2 = new QualifiedDoubleRange(1, 1);

		public VectorParameter()
		{
			AddTable(new Descriptor("Vector1"));
		}

		/// <summary>The name of the default table (an empty descriptor when there is no table).</summary>
		public IDescriptor Value
		{
			get { return new Descriptor(value ?? string.Empty); }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				IndexOfExisting(value);
				this.value = value.Name;
			}
		}

		public IDescriptorSet Values
		{
			get
			{
				DescriptorSet set = new DescriptorSet();
				foreach (string name in names) set.Add(new Descriptor(name));
				return set;
			}
		}

		/// <summary>Replaces the data of the default table.</summary>
		public void SetValue(QualifiedDoubleTable table)
		{
			if (value == null) throw new NlsException("Vector parameter \"" + Name + "\" has no table to hold the value.");
			SetTable(new Descriptor(value), table);
		}

		/// <summary>The data of the default table (an empty table when there is none).</summary>
		public QualifiedDoubleTable GetValue()
		{
			return value == null ? new QualifiedDoubleTable(new double[0], Qualify(0.0)) : GetTable(new Descriptor(value));
		}

		/// <summary>The allowed number of rows.</summary>
		public IQualifiedDoubleRange Dimension1Range { get { return dimension1; } }

		/// <summary>The allowed number of columns.</summary>
		public IQualifiedDoubleRange Dimension2Range { get { return dimension2; } }

		public QualifiedDoubleTable GetTable(IDescriptor name)
		{
			return new QualifiedDoubleTable(tables[IndexOfExisting(name)], Qualify(0.0));
		}

		/// <summary>Replaces a table's data; refuses a size outside the dimension ranges or a value outside Range.</summary>
		public void SetTable(IDescriptor name, QualifiedDoubleTable table)
		{
			if (table == null) throw new ArgumentNullException("table");
			int index = IndexOfExisting(name);
			CheckData(names[index], table.Rows, table.Columns, delegate(int r, int c) { return table[r, c]; });
			double[,] data = new double[table.Rows, table.Columns];
			for (int r = 0; r < table.Rows; r++)
				for (int c = 0; c < table.Columns; c++)
					data[r, c] = table[r, c];
			tables[index] = data;
		}

		/// <summary>Adds a table of the smallest allowed size, filled with 0 (or the range's minimum when 0 is not allowed).</summary>
		public void AddTable(IDescriptor name)
		{
			string text = CheckNewName(name);
			int rows = Math.Max(1, (int)Math.Ceiling(dimension1.Min == null ? 1 : dimension1.Min.Value));
			int columns = Math.Max(1, (int)Math.Ceiling(dimension2.Min == null ? 1 : dimension2.Min.Value));
			double fill = Range.Contains(0.0) || Range.Min == null ? 0.0 : Range.Min.Value;
			double[,] data = new double[rows, columns];
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < columns; c++)
					data[r, c] = fill;
			names.Add(text);
			tables.Add(data);
			if (value == null) value = text;
		}

		/// <summary>Removes a table; a name that is not there is ignored. The default moves to the first remaining table.</summary>
		public void RemoveTable(IDescriptor name)
		{
			if (name == null) throw new ArgumentNullException("name");
			int index = names.IndexOf(name.Name);
			if (index < 0) return;
			names.RemoveAt(index);
			tables.RemoveAt(index);
			if (value == name.Name) value = names.Count == 0 ? null : names[0];
		}

		public void RenameTable(IDescriptor oldName, IDescriptor newName)
		{
			int index = IndexOfExisting(oldName);
			if (newName != null && newName.Name == oldName.Name) return;
			string text = CheckNewName(newName);
			names[index] = text;
			if (value == oldName.Name) value = text;
		}

		/// <summary>Moves a table to the given position (clamped to the list).</summary>
		public void MoveTable(IDescriptor name, int index)
		{
			int from = IndexOfExisting(name);
			int to = Math.Max(0, Math.Min(names.Count - 1, index));
			string n = names[from];
			double[,] t = tables[from];
			names.RemoveAt(from);
			tables.RemoveAt(from);
			names.Insert(to, n);
			tables.Insert(to, t);
		}

		internal override void Verify()
		{
			if (value == null) throw new NlsException("Vector parameter \"" + Name + "\" has no table for its default value.");
			for (int i = 0; i < tables.Count; i++)
			{
				double[,] data = tables[i];
				CheckData(names[i], data.GetLength(0), data.GetLength(1), delegate(int r, int c) { return data[r, c]; });
			}
		}

		private delegate double Cell(int row, int column);

		private void CheckData(string table, int rows, int columns, Cell cell)
		{
			if (!dimension1.Contains(rows) || !dimension2.Contains(columns))
				throw new NlsException("Table \"" + table + "\" of parameter \"" + Name + "\" has " + rows + " x " + columns + " values; allowed are "
					+ Format(dimension1) + " rows and " + Format(dimension2) + " columns.");
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < columns; c++)
					if (!Range.Contains(cell(r, c)))
						throw new NlsException("The value " + Format(cell(r, c)) + " in table \"" + table + "\" of parameter \"" + Name
							+ "\" is outside its range (" + Format(Range) + ").");
		}

		private int IndexOfExisting(IDescriptor name)
		{
			if (name == null) throw new ArgumentNullException("name");
			int index = names.IndexOf(name.Name);
			if (index < 0) throw new NlsException("Parameter \"" + Name + "\" has no table named \"" + name.Name + "\".");
			return index;
		}

		private string CheckNewName(IDescriptor name)
		{
			string text = name == null || name.Name == null ? string.Empty : name.Name.Trim();
			if (text.Length == 0) throw new NlsException("Every table of parameter \"" + Name + "\" needs a name.");
			if (names.Contains(text)) throw new DuplicateNameException(text);
			return text;
		}
	}

	/// <summary>An arbitrary linear waveform parameter; its value is the waveform data with its output channels.</summary>
	[Serializable]
	public class ALWaveformParameter : ParameterModel, IALWaveformParameter
	{
		private AlwgData value = new AlwgData();

		public IAlwgData Value { get { return value; } }
	}

	/// <summary>One parameter of a definition: its current kind and the parameter of that kind.</summary>
	[Serializable]
	public class ParameterDefinition : IParameterDefinition
	{
		private readonly ParameterTypeSet types;
		private ParameterType type;
		private ParameterModel model;

		public ParameterDefinition(ParameterTypeSet types, string name)
		{
			if (types == null || types.Count == 0) throw new ArgumentException("A parameter needs at least one type.", "types");
			this.types = types;
			type = (ParameterType)types[0];
			model = type.CreateModel();
			model.Name = name;
		}

		public IParameter Model { get { return model; } }

		/// <summary>Setting another type replaces Model with a new parameter of that kind that keeps name, description and alignment.</summary>
		public IParameterType Type
		{
			get { return type; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				ParameterType found = DescriptorFinder.Find(value.Name, types) as ParameterType;
				if (found == null) throw new ArgumentOutOfRangeException("value", value.Name, "This parameter cannot have that type.");
				if (found.Name == type.Name) return;
				ParameterModel replacement = found.CreateModel();
				replacement.TakeCommonFrom(model);
				model = replacement;
				type = found;
			}
		}

		public IParameterTypeSet Types { get { return types; } }

		internal ParameterModel ModelObject { get { return model; } }
	}

	/// <summary>The DUT or the test parameters of a definition, with a one-item clipboard and the background diagram of the parameter pane.</summary>
	[Serializable]
	public class ParameterDefinitionSet : IParameterDefinitionSet
	{
		private readonly List<ParameterDefinition> items = new List<ParameterDefinition>();
		private readonly ParameterTypeSet types;
		private readonly string namePrefix;
		private ParameterDefinitionSet sibling;
		private bool seesSibling;
		private RasterImageLoader diagramLoader = new RasterImageLoader();
		[NonSerialized] private ParameterDefinition clipped;

		/// <param name="types">The types each parameter of this set may have; the first is the type of a new parameter.</param>
		/// <param name="namePrefix">New parameters are named this prefix and a number ("Param1", "Param2", ...).</param>
		public ParameterDefinitionSet(ParameterTypeSet types, string namePrefix)
		{
			if (types == null || types.Count == 0) throw new ArgumentException("A parameter set needs at least one type.", "types");
			this.types = types;
			this.namePrefix = namePrefix ?? "Param";
		}

		/// <summary>The other parameter set of the same definition; names are kept unique across both.</summary>
		internal ParameterDefinitionSet Sibling { get { return sibling; } set { sibling = value; } }

		/// <summary>Set when the expressions of this set may also use the sibling's names (test parameters may use the DUT parameters).</summary>
		internal bool SeesSibling { get { return seesSibling; } set { seesSibling = value; } }

		/// <summary>The names a value expression in this set may use.</summary>
		internal string[] VariableNames()
		{
			List<string> names = new List<string>();
			if (seesSibling && sibling != null) names.AddRange(sibling.GetNames());
			names.AddRange(GetNames());
			return names.ToArray();
		}

		[OnDeserialized]
		private void RestoreOwners(StreamingContext context)
		{
			foreach (ParameterDefinition item in items) item.ModelObject.Owner = this;
		}

		public int Count { get { return items.Count; } }
		public IParameterDefinition this[int index] { get { return items[index]; } }

		/// <summary>Appends a new parameter of the first type with a name not yet used.</summary>
		public IParameterDefinition Add()
		{
			ParameterDefinition definition = new ParameterDefinition(types, UniqueName(namePrefix, 1));
			definition.ModelObject.Owner = this;
			items.Add(definition);
			return definition;
		}

		/// <summary>Inserts a copy of the clipboard item at index; a name already used gets a suffix "_1", "_2", ...</summary>
		public IParameterDefinition Insert(int index)
		{
			if (clipped == null) throw new InvalidOperationException("No parameter has been copied.");
			ParameterDefinition copy = ModelCloner.Clone(clipped);
			if (NameTaken(copy.Model.Name)) copy.Model.Name = UniqueName(copy.Model.Name + "_", 1);
			copy.ModelObject.Owner = this;
			items.Insert(Math.Max(0, Math.Min(items.Count, index)), copy);
			return copy;
		}

		public int IndexOf(IParameterDefinition definition)
		{
			return items.IndexOf(definition as ParameterDefinition);
		}

		public void Remove(IParameterDefinition definition)
		{
			items.Remove(definition as ParameterDefinition);
		}

		/// <summary>Moves the parameter by delta places (clamped to the list).</summary>
		public void Move(IParameterDefinition definition, int delta)
		{
			int from = IndexOf(definition);
			if (from < 0) throw new ArgumentException("The parameter is not in this set.", "definition");
			int to = Math.Max(0, Math.Min(items.Count - 1, from + delta));
			ParameterDefinition item = items[from];
			items.RemoveAt(from);
			items.Insert(to, item);
		}

		/// <summary>Copies the parameter at index to the clipboard (a snapshot).</summary>
		public void Copy(int index)
		{
			clipped = ModelCloner.Clone(items[index]);
		}

		public bool ItemClipped { get { return clipped != null; } }

		public RasterImageLoader DiagramLoader
		{
			get { return diagramLoader; }
			set { diagramLoader = value ?? new RasterImageLoader(); }
		}

		/// <summary>The names of the parameters, in order.</summary>
		public string[] GetNames()
		{
			string[] names = new string[items.Count];
			for (int i = 0; i < names.Length; i++) names[i] = items[i].Model.Name;
			return names;
		}

		internal void VerifyParameters()
		{
			foreach (ParameterDefinition item in items) item.ModelObject.Verify();
		}

		private bool NameTaken(string name)
		{
			if (Array.IndexOf(GetNames(), name) >= 0) return true;
			return sibling != null && Array.IndexOf(sibling.GetNames(), name) >= 0;
		}

		private string UniqueName(string prefix, int first)
		{
			for (int n = first; ; n++)
			{
				string name = prefix + n.ToString(CultureInfo.InvariantCulture);
				if (!NameTaken(name)) return name;
			}
		}
	}
}
