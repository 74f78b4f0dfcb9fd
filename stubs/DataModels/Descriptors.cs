// Stand-in for the host's DataModels assembly: named descriptors and descriptor sets.
using System;
using System.Collections;

namespace Agilent.B1500.DataModels
{
	public interface IDescriptor : IComparable
	{
		string Name { get; }
		string Description { get; }
	}

	public interface IDescriptorSet : IEnumerable
	{
		int Count { get; }
		IDescriptor this[int index] { get; }
	}

	[Serializable]
	public class Descriptor : IDescriptor
	{
		private string name;
		private string description;

		public Descriptor() : this(string.Empty, string.Empty) {}
		public Descriptor(string name) : this(name, string.Empty) {}
		public Descriptor(string name, string description)
		{
			this.name = name ?? string.Empty;
			this.description = description ?? string.Empty;
		}

		public virtual string Name { get { return name; } }
		public virtual string Description { get { return description; } }

		public int CompareTo(object obj)
		{
			IDescriptor other = obj as IDescriptor;
			return other == null ? 1 : string.Compare(Name, other.Name, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			IDescriptor other = obj as IDescriptor;
			return other != null && other.GetType() == GetType() && other.Name == Name;
		}

		public override int GetHashCode() { return Name.GetHashCode(); }
		public override string ToString() { return Name; }
	}

	[Serializable]
	public class DescriptorSet : IDescriptorSet
	{
		protected readonly ArrayList items = new ArrayList();

		public DescriptorSet() {}
		public DescriptorSet(IEnumerable descriptors)
		{
			foreach (IDescriptor d in descriptors) Add(d);
		}

		public int Count { get { return items.Count; } }
		public IDescriptor this[int index] { get { return (IDescriptor)items[index]; } }
		public virtual void Add(IDescriptor descriptor) { if (descriptor != null) items.Add(descriptor); }
		public void Remove(IDescriptor descriptor) { items.Remove(descriptor); }
		public bool Contains(IDescriptor descriptor) { return items.Contains(descriptor); }
		public int IndexOf(IDescriptor descriptor) { return items.IndexOf(descriptor); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public override string ToString()
		{
			string[] names = new string[items.Count];
			for (int i = 0; i < names.Length; i++) names[i] = items[i].ToString();
			return string.Join(", ", names);
		}
	}

	public static class DescriptorFinder
	{
		public static IDescriptor Find(string name, IDescriptorSet set)
		{
			if (set == null) return null;
			foreach (IDescriptor d in set)
				if (d != null && d.Name == name) return d;
			return null;
		}
	}
}
