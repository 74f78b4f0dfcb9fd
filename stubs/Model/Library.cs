// Stand-in for the host's test library: categories, the catalog of stored tests, and the test setup fixture that stores and recalls definitions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>Deep copies of model objects.</summary>
	internal static class ModelCloner
	{
		public static T Clone<T>(T source)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, source);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}
	}

	[Serializable]
	public class ApplicationTestCategory : Descriptor, IApplicationTestCategory
	{
		private bool enabled = true;

		public ApplicationTestCategory(string name, string description) : base(name, description) {}

		/// <summary>Whether the library browser lists the tests of this category.</summary>
		public bool Enabled { get { return enabled; } set { enabled = value; } }
	}

	/// <summary>Categories, unique by name, in the order added.</summary>
	[Serializable]
	public class ApplicationTestCategorySet : IApplicationTestCategorySet
	{
		private readonly List<ApplicationTestCategory> items = new List<ApplicationTestCategory>();

		public int Count { get { return items.Count; } }
		public IApplicationTestCategory this[int index] { get { return items[index]; } }
		IDescriptor IDescriptorSet.this[int index] { get { return items[index]; } }

		/// <summary>Adds a category; an empty name or a name already present is ignored.</summary>
		public void Add(string name, string description)
		{
			name = name == null ? string.Empty : name.Trim();
			if (name.Length == 0 || Find(name) != null) return;
			items.Add(new ApplicationTestCategory(name, description));
		}

		/// <summary>Removes the category of that name.</summary>
		public void Remove(IApplicationTestCategory category)
		{
			if (category == null) return;
			ApplicationTestCategory found = Find(category.Name);
			if (found != null) items.Remove(found);
		}

		public IApplicationTestCategory[] ToArray() { return items.ToArray(); }

		/// <summary>These categories followed by those of the other set whose names are not here.</summary>
		public IDescriptorSet CreateUnion(IApplicationTestCategorySet other)
		{
			DescriptorSet union = new DescriptorSet();
			foreach (ApplicationTestCategory item in items) union.Add(item);
			if (other != null)
				foreach (IApplicationTestCategory item in other.ToArray())
					if (Find(item.Name) == null) union.Add(item);
			return union;
		}

		public ApplicationTestCategory Find(string name)
		{
			foreach (ApplicationTestCategory item in items)
				if (item.Name == name) return item;
			return null;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		/// <summary>The category names, separated by ", ".</summary>
		public override string ToString()
		{
			string[] names = new string[items.Count];
			for (int i = 0; i < names.Length; i++) names[i] = items[i].Name;
			return string.Join(", ", names);
		}
	}

	/// <summary>A stored test as the library lists it. Equal to other descriptors of the same name.</summary>
	[Serializable]
	public class ApplicationTestDescriptor : Descriptor, IApplicationTestDescriptor
	{
		private readonly IApplicationTestDefinition definition;

		public ApplicationTestDescriptor(IApplicationTestDefinition storedDefinition)
			: base(storedDefinition.Profile.Name, storedDefinition.Profile.Description)
		{
			definition = storedDefinition;
		}

		/// <summary>The profile of the stored test (read-only state, password, icon, categories).</summary>
		public IApplicationTestProfile Profile { get { return definition.Profile; } }

		internal IApplicationTestDefinition Definition { get { return definition; } }
	}

	public class ApplicationTestCatalog : IApplicationTestCatalog
	{
		private readonly ApplicationTestCategorySet categories = new ApplicationTestCategorySet();
		private readonly List<ApplicationTestDescriptor> tests = new List<ApplicationTestDescriptor>();
		private DateTime changeTime = DateTime.Now;

		/// <summary>All categories of the library; their Enabled flags choose what Categorize lists.</summary>
		public IApplicationTestCategorySet Categories { get { return categories; } }

		/// <summary>Raised whenever a test is stored or changed.</summary>
		public DateTime ChangeTime { get { return changeTime; } }

		/// <summary>The tests with at least one enabled category, sorted by name; the same descriptor objects until a test changes.</summary>
		public IApplicationTestDescriptor[] Categorize()
		{
			List<ApplicationTestDescriptor> result = new List<ApplicationTestDescriptor>();
			foreach (ApplicationTestDescriptor test in tests)
			{
				foreach (IApplicationTestCategory category in test.Profile.Categories.ToArray())
				{
					ApplicationTestCategory known = categories.Find(category.Name);
					if (known != null && known.Enabled)
					{
						result.Add(test);
						break;
					}
				}
			}
			result.Sort(delegate(ApplicationTestDescriptor x, ApplicationTestDescriptor y)
			{
				int order = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
				return order != 0 ? order : string.CompareOrdinal(x.Name, y.Name);
			});
			return result.ToArray();
		}

		internal ApplicationTestDescriptor Find(string name)
		{
			foreach (ApplicationTestDescriptor test in tests)
				if (test.Name == name) return test;
			return null;
		}

		/// <summary>Stores a test, replacing one of the same name; its categories join the library's.</summary>
		internal ApplicationTestDescriptor Put(IApplicationTestDefinition storedDefinition)
		{
			ApplicationTestDescriptor descriptor = new ApplicationTestDescriptor(storedDefinition);
			ApplicationTestDescriptor old = Find(descriptor.Name);
			if (old != null) tests[tests.IndexOf(old)] = descriptor;
			else tests.Add(descriptor);
			foreach (IApplicationTestCategory category in storedDefinition.Profile.Categories.ToArray())
				categories.Add(category.Name, category.Description);
			Touch();
			return descriptor;
		}

		internal void Touch()
		{
			DateTime now = DateTime.Now;
			changeTime = now > changeTime ? now : changeTime.AddTicks(1);
		}
	}

	/// <summary>The host's test setup: an in-memory test library, the definition currently set up, and the definition being debugged.</summary>
	public class ApplicationTestSetupFixture : IApplicationTestSetupFixture
	{
		private readonly ApplicationTestCatalog catalog = new ApplicationTestCatalog();
		private readonly List<string> issuedNames = new List<string>();
		private IApplicationTestDefinition setupDefinition;
		private IApplicationTestDefinition debugTarget;
		private string newTestCategory;

		/// <param name="categoryNames">The categories of the library (all enabled).</param>
		public ApplicationTestSetupFixture(params string[] categoryNames)
		{
			foreach (string name in categoryNames ?? new string[0]) catalog.Categories.Add(name, string.Empty);
			newTestCategory = catalog.Categories.Count > 0 ? catalog.Categories[0].Name : null;
		}

		public IApplicationTestCatalog Catalog { get { return catalog; } }

		/// <summary>The category of tests made by CreateDefinition (default: the first category; null or empty: none).</summary>
		public string NewTestCategory { get { return newTestCategory; } set { newTestCategory = value; } }

		/// <summary>The definition last handed to SetUpForDebugging (null before).</summary>
		public IApplicationTestDefinition DebugTarget { get { return debugTarget; } }

		/// <summary>A new, empty definition named "NewTest1", "NewTest2", ... (a name neither stored nor handed out before).</summary>
		public IApplicationTestDefinition CreateDefinition()
		{
			string name;
			for (int n = 1; ; n++)
			{
				name = "NewTest" + n.ToString(CultureInfo.InvariantCulture);
				if (catalog.Find(name) == null && !issuedNames.Contains(name)) break;
			}
			issuedNames.Add(name);
			ApplicationTestDefinition definition = new ApplicationTestDefinition(name);
			definition.Profile.Categories.Add(newTestCategory, string.Empty);
			return definition;
		}

		/// <summary>A copy of the definition currently set up: the last stored one, or else a new one kept from the first call.</summary>
		public IApplicationTestDefinition GetSetupDefinition()
		{
			if (setupDefinition == null) setupDefinition = CreateDefinition();
			return ModelCloner.Clone(setupDefinition);
		}

		/// <summary>A copy of the stored test; NlsException when the library has no test of that name.</summary>
		public IApplicationTestDefinition RecallDefinition(IApplicationTestDescriptor descriptor)
		{
			if (descriptor == null) throw new ArgumentNullException("descriptor");
			return ModelCloner.Clone(FindStored(descriptor.Name).Definition);
		}

		/// <summary>Verifies the definition and stores a copy under its name, replacing a test of that name.</summary>
		public IApplicationTestDescriptor StoreDefinition(IApplicationTestDefinition definition)
		{
			if (definition == null) throw new ArgumentNullException("definition");
			definition.Verify();
			IApplicationTestDefinition copy = ModelCloner.Clone(definition);
			setupDefinition = copy;
			return catalog.Put(copy);
		}

		/// <summary>Throws NlsException when the library already has a test of the definition's name.</summary>
		public void AssertUniqueness(IApplicationTestDefinition definition)
		{
			if (definition == null) throw new ArgumentNullException("definition");
			if (catalog.Find(definition.Profile.Name) != null)
				throw new NlsException("The library already has a test named \"" + definition.Profile.Name + "\".");
		}

		/// <summary>Verifies the definition and makes it the one being debugged.</summary>
		public void SetUpForDebugging(IApplicationTestDefinition definition)
		{
			if (definition == null) throw new ArgumentNullException("definition");
			definition.Verify();
			debugTarget = definition;
		}

		/// <summary>The library manager's switch: makes a stored test read-only or writable.</summary>
		public void SetReadOnly(string testName, bool readOnly)
		{
			StoredProfile(testName).ReadOnly = readOnly;
			catalog.Touch();
		}

		/// <summary>The library manager's password lock: string.Empty (or null) unlocks the test.</summary>
		public void SetPassword(string testName, string password)
		{
			StoredProfile(testName).Password = password ?? string.Empty;
			catalog.Touch();
		}

		private ApplicationTestDescriptor FindStored(string name)
		{
			ApplicationTestDescriptor found = catalog.Find(name);
			if (found == null) throw new NlsException("The library has no test named \"" + name + "\".");
			return found;
		}

		private ApplicationTestProfile StoredProfile(string testName)
		{
			ApplicationTestProfile profile = FindStored(testName).Profile as ApplicationTestProfile;
			if (profile == null) throw new InvalidOperationException("The stored test's profile cannot be changed.");
			return profile;
		}
	}
}
