// Stand-in for the host's Nls assembly: exceptions whose message text is looked up by key in the thrower's assembly.
using System;
using System.Resources;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
	/// <summary>A message key with its format arguments.</summary>
	public class NlsMessage
	{
		private readonly string key;
		private readonly object[] args;

		public NlsMessage(string key, object[] args)
		{
			this.key = key;
			this.args = args ?? new object[0];
		}

		public string Key { get { return key; } }
		public object[] Args { get { return args; } }

		/// <summary>The text of the key in the resource set "&lt;namespace of owner&gt;.NlsMessages" of the owner's assembly, formatted with the arguments.</summary>
		public string GetText(Type owner)
		{
			string format = null;
			try
			{
				format = new ResourceManager(owner.Namespace + ".NlsMessages", owner.Assembly).GetString(key);
			}
			catch (MissingManifestResourceException) {}
			return format == null ? key : string.Format(format, args);
		}
	}

	/// <summary>An error the user can correct; its message is built lazily from <see cref="CreateNlsMessage"/>.</summary>
	[Serializable]
	public class NlsException : Exception
	{
		private readonly string text;

		public NlsException() {}
		public NlsException(string message) { text = message; }
		public NlsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			text = info.GetString(Qualify("Text"));
		}

		public override string Message
		{
			get { return text ?? CreateNlsMessage(GetType().Name + ".NlsMessage").GetText(GetType()); }
		}

		protected virtual NlsMessage CreateNlsMessage(string key)
		{
			return new NlsMessage(key, null);
		}

		/// <summary>The serialization key of a field of this exception type.</summary>
		protected string Qualify(string name)
		{
			return GetType().FullName + "." + name;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(Qualify("Text"), text);
		}
	}

	[Serializable]
	public class DuplicateNameException : NlsException
	{
		public DuplicateNameException(string name) : base("The name \"" + name + "\" is used more than once.") {}
		public DuplicateNameException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
