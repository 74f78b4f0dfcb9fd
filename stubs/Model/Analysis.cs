// Stand-in for the host's application test model: the analysis part of a definition (display, graph, list, outputs, analysis parameters).
using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>How the display treats the data of repeated runs.</summary>
	[Serializable]
	public class DisplayDefinition : IDisplayDefinition
	{
		public const string Overwrite = "Overwrite";
		public const string Append = "Append";

		private string multipleAllocation = Overwrite;

		public IDescriptor MultipleAllocation
		{
			get { return DescriptorFinder.Find(multipleAllocation, MultipleAllocations); }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (DescriptorFinder.Find(value.Name, MultipleAllocations) == null)
					throw new NlsException("\"" + value.Name + "\" is no choice for the display of repeated runs.");
				multipleAllocation = value.Name;
			}
		}

		public IDescriptorSet MultipleAllocations
		{
			get
			{
				DescriptorSet set = new DescriptorSet();
				set.Add(new Descriptor(Overwrite, "Each run replaces the data shown."));
				set.Add(new Descriptor(Append, "Each run adds its data to the data shown."));
				return set;
			}
		}
	}

	/// <summary>An analysis parameter (vector or scalar): name, unit and description.</summary>
	[Serializable]
	public class OutputParameterAllocation : IOutputParameterAllocation
	{
		private string name;
		private PhysicalUnit unit = PhysicalUnit.Parse(string.Empty);
		private string description = string.Empty;

		public OutputParameterAllocation(string name) { this.name = name ?? string.Empty; }

		public string Name { get { return name; } set { name = value ?? string.Empty; } }
		public PhysicalUnit Unit { get { return unit; } set { unit = value ?? PhysicalUnit.Parse(string.Empty); } }
		public string Description { get { return description; } set { description = value ?? string.Empty; } }
		public override string ToString() { return name; }
	}

	[Serializable]
	public class OutputParameterAllocationSet : IOutputParameterAllocationSet
	{
		private readonly List<OutputParameterAllocation> items = new List<OutputParameterAllocation>();
		private readonly string namePrefix;
		private OutputParameterAllocationSet sibling;

		/// <param name="namePrefix">New items are named this prefix and a number ("Vector1", ...).</param>
		public OutputParameterAllocationSet(string namePrefix) { this.namePrefix = namePrefix ?? "Item"; }

		/// <summary>The other set of the same analysis; new names are unique across both.</summary>
		internal OutputParameterAllocationSet Sibling { get { return sibling; } set { sibling = value; } }

		public int Count { get { return items.Count; } }
		public IOutputParameterAllocation this[int index] { get { return items[index]; } }

		public IOutputParameterAllocation Add()
		{
			string name;
			for (int n = 1; ; n++)
			{
				name = namePrefix + n.ToString(CultureInfo.InvariantCulture);
				if (!Contains(name) && (sibling == null || !sibling.Contains(name))) break;
			}
			OutputParameterAllocation item = new OutputParameterAllocation(name);
			items.Add(item);
			return item;
		}

		public void Remove(IOutputParameterAllocation item) { items.Remove(item as OutputParameterAllocation); }

		/// <summary>Moves the item by delta places (clamped to the list).</summary>
		public void Move(IOutputParameterAllocation item, int delta)
		{
			int from = items.IndexOf(item as OutputParameterAllocation);
			if (from < 0) throw new ArgumentException("The item is not in this set.", "item");
			int to = Math.Max(0, Math.Min(items.Count - 1, from + delta));
			OutputParameterAllocation moved = items[from];
			items.RemoveAt(from);
			items.Insert(to, moved);
		}

		public string[] GetNames()
		{
			string[] names = new string[items.Count];
			for (int i = 0; i < names.Length; i++) names[i] = items[i].Name;
			return names;
		}

		private bool Contains(string name) { return Array.IndexOf(GetNames(), name) >= 0; }
	}

	/// <summary>An ordered list of rows of one analysis pane.</summary>
	[Serializable]
	public abstract class AnalysisRowSet<T> : IAnalysisRowSet where T : class
	{
		protected readonly List<T> rows = new List<T>();

		public int Count { get { return rows.Count; } }

		public void Remove(int index) { rows.RemoveAt(index); }

		/// <summary>Moves the row at index by delta places (clamped to the list).</summary>
		public void Move(int index, int delta)
		{
			T row = rows[index];
			int to = Math.Max(0, Math.Min(rows.Count - 1, index + delta));
			rows.RemoveAt(index);
			rows.Insert(to, row);
		}

		protected T Append(T row)
		{
			rows.Add(row);
			return row;
		}
	}

	[Serializable]
	public class XYGraphAxis : IXYGraphAxis
	{
		private string axis;
		private string name = string.Empty;
		private bool logarithmic;
		private string min = string.Empty;
		private string max = string.Empty;

		public XYGraphAxis(string axis) { this.axis = axis ?? string.Empty; }

		public string Axis { get { return axis; } set { axis = value ?? string.Empty; } }
		public string Name { get { return name; } set { name = value ?? string.Empty; } }
		public bool Logarithmic { get { return logarithmic; } set { logarithmic = value; } }
		public string Min { get { return min; } set { min = value ?? string.Empty; } }
		public string Max { get { return max; } set { max = value ?? string.Empty; } }
	}

	[Serializable]
	public class XYGraphDefinition : AnalysisRowSet<XYGraphAxis>, IXYGraphDefinition
	{
		public IXYGraphAxis this[int index] { get { return rows[index]; } }

		/// <summary>Adds the X axis first, then Y1, Y2, ... (the first axis name not in use).</summary>
		public IXYGraphAxis Add()
		{
			string axis = "X";
			for (int n = 1; InUse(axis); n++) axis = "Y" + n.ToString(CultureInfo.InvariantCulture);
			return Append(new XYGraphAxis(axis));
		}

		private bool InUse(string axis)
		{
			foreach (XYGraphAxis row in rows)
				if (row.Axis == axis) return true;
			return false;
		}
	}

	[Serializable]
	public class ListDisplayItem : IListDisplayItem
	{
		private string name = string.Empty;
		public string Name { get { return name; } set { name = value ?? string.Empty; } }
	}

	[Serializable]
	public class ListDisplayDefinition : AnalysisRowSet<ListDisplayItem>, IListDisplayDefinition
	{
		public IListDisplayItem this[int index] { get { return rows[index]; } }
		public IListDisplayItem Add() { return Append(new ListDisplayItem()); }
	}

	[Serializable]
	public class ScalarOutput : IScalarOutput
	{
		private string name = string.Empty;
		private string expression = string.Empty;
		public string Name { get { return name; } set { name = value ?? string.Empty; } }
		public string Expression { get { return expression; } set { expression = value ?? string.Empty; } }
	}

	[Serializable]
	public class ScalarOutputDefinition : AnalysisRowSet<ScalarOutput>, IScalarOutputDefinition
	{
		public IScalarOutput this[int index] { get { return rows[index]; } }
		public IScalarOutput Add() { return Append(new ScalarOutput()); }
	}

	[Serializable]
	public class AnalysisDefinition : IAnalysisDefinition
	{
		private readonly ApplicationTestDefinition owner;
		private bool enabled;
		private readonly DisplayDefinition display = new DisplayDefinition();
		private readonly XYGraphDefinition graph = new XYGraphDefinition();
		private readonly ListDisplayDefinition list = new ListDisplayDefinition();
		private readonly ScalarOutputDefinition scalar = new ScalarOutputDefinition();
		private readonly OutputParameterAllocationSet vectors = new OutputParameterAllocationSet("Vector");
		private readonly OutputParameterAllocationSet scalars = new OutputParameterAllocationSet("Scalar");

		public AnalysisDefinition() : this(null) {}

		/// <param name="owner">The definition whose parameters analysis expressions may use (may be null).</param>
		public AnalysisDefinition(ApplicationTestDefinition owner)
		{
			this.owner = owner;
			vectors.Sibling = scalars;
			scalars.Sibling = vectors;
		}

		public bool Enabled { get { return enabled; } set { enabled = value; } }
		public IDisplayDefinition Display { get { return display; } }
		public IXYGraphDefinition Graph { get { return graph; } }
		public IListDisplayDefinition List { get { return list; } }
		public IScalarOutputDefinition Scalar { get { return scalar; } }
		public IOutputParameterAllocationSet Vectors { get { return vectors; } }
		public IOutputParameterAllocationSet Scalars { get { return scalars; } }

		public string[] QueryFunctions() { return ApplicationTestDefinition.QueryFunctions(); }

		/// <summary>The analysis vectors and scalars, then the test and DUT parameters.</summary>
		public string[] QueryVariables()
		{
			List<string> names = new List<string>(vectors.GetNames());
			names.AddRange(scalars.GetNames());
			if (owner != null)
			{
				names.AddRange(((ParameterDefinitionSet)owner.TestParameters).GetNames());
				names.AddRange(((ParameterDefinitionSet)owner.DutParameters).GetNames());
			}
			return ApplicationTestDefinition.NonEmpty(names.ToArray());
		}

		/// <summary>Throws NlsException when an analysis vector or scalar has no name or two share one.</summary>
		public void Verify()
		{
			List<string> names = new List<string>();
			foreach (OutputParameterAllocationSet set in new OutputParameterAllocationSet[] { vectors, scalars })
			{
				foreach (string name in set.GetNames())
				{
					if (name.Trim().Length == 0)
						throw new NlsException(set == vectors ? "An analysis vector has no name." : "An analysis scalar has no name.");
					if (names.Contains(name)) throw new DuplicateNameException(name);
					names.Add(name);
				}
			}
		}
	}
}
