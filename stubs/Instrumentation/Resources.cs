// Stand-in for the host's instrument primitives assembly: instrument resources (channels) and resource types (qualifiers).
using System;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>Orders primitives; only named by src/.</summary>
	public interface IComparer : System.Collections.IComparer {}

	public interface IResourceDescriptor : IDescriptor {}

	public interface IResourceDescriptorSet : IDescriptorSet {}

	/// <summary>A named instrument resource; equal to any resource descriptor of the same name.</summary>
	[Serializable]
	public class ResourceDescriptor : Descriptor, IResourceDescriptor
	{
		public ResourceDescriptor(string name) : base(name) {}
		public ResourceDescriptor(string name, string description) : base(name, description) {}

		public override bool Equals(object obj)
		{
			IResourceDescriptor other = obj as IResourceDescriptor;
			return other != null && other.Name == Name;
		}

		public override int GetHashCode() { return Name.GetHashCode(); }
	}

	/// <summary>A resource named only by text, not bound to an instrument channel.</summary>
	[Serializable]
	public class VoidResourceDescriptor : ResourceDescriptor
	{
		public VoidResourceDescriptor() : base(string.Empty) {}
		public VoidResourceDescriptor(string name) : base(name) {}
	}

	[Serializable]
	public class ResourceDescriptorSet : DescriptorSet, IResourceDescriptorSet {}

	public interface IResourceQualifier : IDescriptor {}

	public interface IResourceQualifierSet : IDescriptorSet
	{
		new IResourceQualifier this[int index] { get; }
	}

	/// <summary>A resource type, such as a kind of measurement unit.</summary>
	[Serializable]
	public class ResourceQualifier : Descriptor, IResourceQualifier
	{
		public ResourceQualifier(string name) : base(name) {}
		public ResourceQualifier(string name, string description) : base(name, description) {}
	}

	/// <summary>"No resource type".</summary>
	[Serializable]
	public class VoidResourceQualifier : Descriptor, IResourceQualifier
	{
		public VoidResourceQualifier() : base(string.Empty) {}
	}

	[Serializable]
	public class ResourceQualifierSet : DescriptorSet, IResourceQualifierSet
	{
		public ResourceQualifierSet() {}

		public new IResourceQualifier this[int index] { get { return (IResourceQualifier)base[index]; } }

		public void Add(IResourceQualifier qualifier) { base.Add(qualifier); }

		public override void Add(IDescriptor descriptor)
		{
			if (descriptor is IResourceQualifier) base.Add(descriptor);
		}
	}
}
