/*
 * Prints the outcome, value and message of results built two ways: by implicit conversion from an
 * int or a FormatException inside Parse, or by the static Success and Failure factories.
 */
using System;
using ReturnPattern;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// Returns the number, or the FormatException that says why the text is not one.
		/// </summary>
		static Return<int, FormatException> Parse(string text)
		{
			// Both returns rely on implicit conversions to Return, one from the parsed int and one
			// from the exception.
			if (int.TryParse(text, out int number))
			{
				return number;
			}
			return new FormatException($"{text} is not a number");
		}

		static void Print<TValue, TError>(string name, Return<TValue, TError> result) where TError : Exception
		{
			// Message is read from the result itself; the tests expect it to be empty on success.
			Console.WriteLine($"{name}: IsSuccess={result.IsSuccess} Value={result.Value} Message={result.Message}");
		}

		public static void Main()
		{
			Print("Parse(\"42\")", Parse("42"));
			Print("Parse(\"forty\")", Parse("forty"));
			Print("Return.Success()", Return.Success());
			Print("Return.Failure(\"disk full\")", Return.Failure("disk full"));
			Print("Return<string>.Failure(\"no name\", \"anonymous\")", Return<string>.Failure("no name", "anonymous"));
		}
	}
}
