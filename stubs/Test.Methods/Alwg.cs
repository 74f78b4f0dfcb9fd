// Stand-in for the host's test methods service interface: arbitrary linear waveform data and its per-channel pattern sequences.
using System;
using System.Collections;
using Agilent.B1500.Nls;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface IAlwgPatternSequence
	{
		IResourceDescriptor Channel { get; }
	}

	public interface IAlwgPatternSequenceList
	{
		int Count { get; }
		IAlwgPatternSequence this[int index] { get; }
		bool Contains(IResourceDescriptor channel);
		void Add(IResourceDescriptor channel);
		void Rename(IResourceDescriptor oldChannel, IResourceDescriptor newChannel);
		void RemoveAt(int index);
		int IndexOf(IResourceDescriptor channel);
		void MoveTo(int sourceIndex, int destinationIndex);
	}

	public interface IAlwgData
	{
		IAlwgPatternSequenceList PatternSequenceList { get; }
	}

	[Serializable]
	public class EmptyAlwgChannelNameException : NlsException
	{
		public EmptyAlwgChannelNameException() : base("Every output channel needs a name.") {}
		public EmptyAlwgChannelNameException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
	}

	[Serializable]
	public class AlwgPatternSequence : IAlwgPatternSequence
	{
		private IResourceDescriptor channel;
		public AlwgPatternSequence(IResourceDescriptor channel) { this.channel = channel; }
		public IResourceDescriptor Channel { get { return channel; } set { channel = value; } }
	}

	/// <summary>The output channels of a waveform, one pattern sequence each, in output order.</summary>
	[Serializable]
	public class AlwgPatternSequenceList : IAlwgPatternSequenceList
	{
		private readonly ArrayList items = new ArrayList();

		public int Count { get { return items.Count; } }
		public IAlwgPatternSequence this[int index] { get { return (IAlwgPatternSequence)items[index]; } }
		public bool Contains(IResourceDescriptor channel) { return IndexOf(channel) >= 0; }

		public int IndexOf(IResourceDescriptor channel)
		{
			for (int i = 0; i < items.Count; i++)
				if (this[i].Channel.Equals(channel)) return i;
			return -1;
		}

		public void Add(IResourceDescriptor channel)
		{
			Check(channel);
			items.Add(new AlwgPatternSequence(channel));
		}

		public void Rename(IResourceDescriptor oldChannel, IResourceDescriptor newChannel)
		{
			int index = IndexOf(oldChannel);
			if (index < 0) throw new ArgumentException("No channel " + oldChannel);
			if (oldChannel.Equals(newChannel)) return;
			Check(newChannel);
			((AlwgPatternSequence)items[index]).Channel = newChannel;
		}

		public void RemoveAt(int index) { items.RemoveAt(index); }

		public void MoveTo(int sourceIndex, int destinationIndex)
		{
			object item = items[sourceIndex];
			items.RemoveAt(sourceIndex);
			items.Insert(destinationIndex, item);
		}

		private void Check(IResourceDescriptor channel)
		{
			if (channel == null || channel.Name.Trim().Length == 0) throw new EmptyAlwgChannelNameException();
			if (Contains(channel)) throw new DuplicateNameException(channel.Name);
		}
	}

	[Serializable]
	public class AlwgData : IAlwgData
	{
		private readonly AlwgPatternSequenceList list = new AlwgPatternSequenceList();
		public IAlwgPatternSequenceList PatternSequenceList { get { return list; } }
	}
}
