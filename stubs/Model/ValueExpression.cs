// Stand-in for the host's application test model: the check of a parameter's value expression (numbers, functions, variables).
using System;
using System.Globalization;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>
	/// An expression is built from numbers (SI prefixes allowed), the given variables, calls of the given functions,
	/// + - * / ^, signs and parentheses, e.g. "2*Vd + sqrt(Id)". Check throws NlsException for anything else.
	/// </summary>
	internal sealed class ValueExpression
	{
		private readonly string text;
		private readonly string[] functions;
		private readonly string[] variables;
		private int pos;

		private ValueExpression(string text, string[] functions, string[] variables)
		{
			this.text = text;
			this.functions = functions;
			this.variables = variables;
		}

		/// <summary>Returns the trimmed expression; empty text is allowed (no expression). Null variables accept any name.</summary>
		internal static string Check(string text, string[] functions, string[] variables)
		{
			string trimmed = (text ?? string.Empty).Trim();
			if (trimmed.Length == 0) return trimmed;
			ValueExpression expression = new ValueExpression(trimmed, functions, variables);
			expression.Sum();
			expression.SkipBlanks();
			if (expression.pos < trimmed.Length) expression.Fail("unexpected \"" + trimmed.Substring(expression.pos) + "\"");
			return trimmed;
		}

		private void Sum()
		{
			Operand();
			while (Take("+-*/^")) Operand();
		}

		private void Operand()
		{
			while (Take("+-")) {}
			SkipBlanks();
			if (Take("("))
			{
				Sum();
				if (!Take(")")) Fail("a \")\" is missing");
				return;
			}
			if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
			{
				Number();
				return;
			}
			string name = Name();
			if (name.Length == 0) Fail(pos < text.Length ? "unexpected \"" + text.Substring(pos) + "\"" : "an operand is missing at the end");
			if (Take("("))
			{
				if (Array.IndexOf(functions, name) < 0) Fail("there is no function \"" + name + "\"");
				Sum();
				while (Take(",")) Sum();
				if (!Take(")")) Fail("a \")\" is missing");
			}
			else if (variables != null && Array.IndexOf(variables, name) < 0)
			{
				Fail("there is no variable \"" + name + "\"");
			}
		}

		private void Number()
		{
			int start = pos;
			while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
			if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E') && pos + 1 < text.Length
				&& (char.IsDigit(text[pos + 1]) || ("+-".IndexOf(text[pos + 1]) >= 0 && pos + 2 < text.Length && char.IsDigit(text[pos + 2]))))
			{
				pos += 2;
				while (pos < text.Length && char.IsDigit(text[pos])) pos++;
			}
			if (pos < text.Length && "fpnumkMG".IndexOf(text[pos]) >= 0 && !(pos + 1 < text.Length && IsNameChar(text[pos + 1]))) pos++;
			double value;
			string number = text.Substring(start, pos - start);
			if (!QualifiedDouble.TryParse(number, out value)) Fail("\"" + number + "\" is not a number");
			if (pos < text.Length && IsNameChar(text[pos])) Fail("\"" + number + Name() + "\" is neither a number nor a name");
		}

		private string Name()
		{
			SkipBlanks();
			int start = pos;
			if (pos < text.Length && (char.IsLetter(text[pos]) || text[pos] == '_'))
				while (pos < text.Length && IsNameChar(text[pos])) pos++;
			return text.Substring(start, pos - start);
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private bool Take(string chars)
		{
			SkipBlanks();
			if (pos < text.Length && chars.IndexOf(text[pos]) >= 0)
			{
				pos++;
				return true;
			}
			return false;
		}

		private void SkipBlanks()
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
		}

		private void Fail(string reason)
		{
			throw new NlsException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not a valid value: {1}.", text, reason));
		}
	}
}
