/*
 * Result types that hold either a value or an exception, where success is fixed by the factory or
 * constructor that built the object. The two-parameter class does the storing. The one-parameter
 * class fixes the error type to Exception and builds the exception from a message. The non-generic
 * class fixes the value to bool and adds generic factories that forward to the other two. A
 * failure may also carry a fallback value.
 */
using System;

namespace ReturnPattern
{
	public class Return<TValue, TError> where TError : Exception
	{
		public TValue Value { get; }
		public TError Error { get; }
		/// <summary>
		/// Success is decided by how the result was built, not by Value or Error.
		/// </summary>
		public bool IsSuccess { get; protected init; }
		public bool IsFailure { get => !IsSuccess; }
		[Obsolete("HasValue is deprecated, use IsSuccess instead. Remove in future versions.")]
		public bool HasValue { get => Value != null; }
		/// <summary>
		/// Gives an empty string when Error is null, as after any value-only success.
		/// </summary>
		public string Message => this.Error?.Message ?? string.Empty;

		protected Return(TValue value)
		{
			Value = value;
			IsSuccess = true;
		}

		/// <summary>
		/// IsSuccess keeps its default of false, and Value stays default(TValue).
		/// </summary>
		protected Return(TError error)
		{
			Error = error;
		}

		/// <summary>
		/// Setting Value does not make this a success; for example, Failure(ex, 0) still has
		/// IsFailure true and Value 0.
		/// </summary>
		protected Return(TError error, TValue defaultValue)
		{
			Error = error;
			Value = defaultValue;
		}

		public static Return<TValue, TError> Success(TValue value)
		{
			return new Return<TValue, TError>(value);
		}

		public static Return<TValue, TError> Failure(TError error)
		{
			return new Return<TValue, TError>(error);
		}

		public static Return<TValue, TError> Failure(TError error, TValue defaultValue)
		{
			return new Return<TValue, TError>(error, defaultValue);
		}

		/// <summary>
		/// These conversions let a method typed to return this class simply return a TValue or a
		/// TError.
		/// </summary>
		public static implicit operator Return<TValue, TError>(TValue value) => Return<TValue, TError>.Success(value);
		public static implicit operator Return<TValue, TError>(TError error) => Return<TValue, TError>.Failure(error);

		[Obsolete("Implicit conversion to bool is deprecated, use IsSuccess instead. Remove in future versions.")]
		public static implicit operator bool(Return<TValue, TError> result) => result.IsSuccess;
	}

	public class Return<TValue> : Return<TValue, System.Exception>
	{
		protected Return(TValue value) : base(value)
		{
		}

		protected Return(string message) : base(new System.Exception(message))
		{
		}

		protected Return(string message, TValue defaultValue) : base(new System.Exception(message), defaultValue)
		{
		}

		/// <summary>
		/// Hides the base factory so callers get the narrower Return&lt;TValue&gt; type back.
		/// </summary>
		public static new Return<TValue> Success(TValue value)
		{
			return new Return<TValue>(value);
		}

		public static Return<TValue> Failure(string message)
		{
			return new Return<TValue>(message);
		}

		public static Return<TValue> Failure(string message, TValue defaulValue)
		{
			return new Return<TValue>(message, defaulValue);
		}
	}

	public class Return : Return<bool>
	{
		protected Return(bool value) : base(value)
		{
		}

		protected Return(string message) : base(message)
		{
		}

		protected Return(string message, bool defaultValue) : base(message, defaultValue)
		{
		}

		public static new Return Failure(string message)
		{
			return new Return(message);
		}

		public static new Return Failure(string message, bool defaultValue)
		{
			return new Return(message, defaultValue);
		}

		/// <summary>
		/// Return&lt;TValue&gt; has no Failure(Exception, TValue) of its own, so this call resolves
		/// to the inherited base overload, hence the wider return type.
		/// </summary>
		public static Return<TValue, System.Exception> Failure<TValue>(System.Exception error, TValue value)
		{
			return Return<TValue>.Failure(error, value);
		}

		public static Return<TValue> Failure<TValue>(string message, TValue value)
		{
			return Return<TValue>.Failure(message, value);
		}

		public static Return<TValue, TError> Failure<TValue, TError>(TError error, TValue value) where TError : Exception
		{
			return Return<TValue, TError>.Failure(error, value);
		}

		public static Return Success()
		{
			return new Return(true);
		}

		public static Return Success(string message)
		{
			// Builds through the failure constructor so the message becomes Error, then the init
			// sets success. For example, Success("saved") gives IsSuccess true, Value true and
			// Message "saved".
			return new Return(message, true) { IsSuccess = true };
		}

		public static Return<TValue> Success<TValue>(TValue value)
		{
			return Return<TValue>.Success(value);
		}

		public static Return<TValue, TError> Success<TValue, TError>(TValue value) where TError : Exception
		{
			return Return<TValue, TError>.Success(value);
		}

	}
}
