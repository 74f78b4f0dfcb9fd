// Stand-in for the host's DataModels assembly: physical units.
using System;
using System.Collections;

namespace Agilent.B1500.DataModels
{
	[Serializable]
	public class PhysicalUnit
	{
		private static readonly string[] known = { "", "V", "A", "s", "Hz", "Ohm", "F", "W", "S", "%", "deg", "m" };
		private readonly string text;

		protected PhysicalUnit(string text) { this.text = text ?? string.Empty; }

		public static PhysicalUnit Parse(string text)
		{
			text = (text ?? string.Empty).Trim();
			return Array.IndexOf(known, text) >= 0 ? new PhysicalUnit(text) : new UserDefinedPhysicalUnit(text);
		}

		public static IEnumerable GetEnumeration()
		{
			ArrayList units = new ArrayList();
			foreach (string unit in known) units.Add(new PhysicalUnit(unit));
			return units;
		}

		public override string ToString() { return text; }
		public override bool Equals(object obj) { PhysicalUnit other = obj as PhysicalUnit; return other != null && other.text == text; }
		public override int GetHashCode() { return text.GetHashCode(); }
	}

	[Serializable]
	public class UserDefinedPhysicalUnit : PhysicalUnit
	{
		public UserDefinedPhysicalUnit(string text) : base(text) {}
	}
}
