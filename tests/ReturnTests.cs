/*
 * Checks with xUnit that every way of building a Return gives the same Value, Error and Message.
 * Results can come from the static factories on Return<TValue, TError>, Return<TValue> and the
 * non-generic Return, or from implicit conversion of a value or an exception. IsSuccess and
 * IsFailure follow the factory used, not the value stored. The non-generic Return is exercised as
 * a bool-valued result. The obsolete HasValue and the bool conversion are checked with warning
 * CS0618 suppressed.
 */
using System;
using ReturnPattern;
using Xunit;

namespace ReturnPattern.Tests
{
	public class ReturnTests
	{
		[Fact]
		public void SuccessCarriesTheValue()
		{
			// Implicit conversion from a plain value must give the same success as the explicit
			// factories.
			Return<int, Exception> converted = 7;
			Return<int, Exception>[] results =
			{
				Return<int, Exception>.Success(7),
				converted,
				Return<int>.Success(7),
				Return.Success<int>(7),
				Return.Success<int, Exception>(7),
			};
			Assert.All(results, result =>
			{
				Assert.Equal(7, result.Value);
				Assert.Null(result.Error);
				// On success there is no error, yet Message is the empty string rather than null.
				Assert.Equal(string.Empty, result.Message);
			});
		}

		[Fact]
		public void FailureCarriesTheTypedError()
		{
			var error = new FormatException("not a number");
			Return<int, FormatException> converted = error;
			Return<int, FormatException> derived = Return.Failure(error, 0);
			foreach (var result in new[] { Return<int, FormatException>.Failure(error), converted, derived })
			{
				// Assert.Same requires the very exception instance passed in, not a wrapper around
				// it.
				Assert.Same(error, result.Error);
				Assert.Equal("not a number", result.Message);
			}
		}

		[Fact]
		public void FailureKeepsTheFallbackValue()
		{
			var error = new Exception("no name");
			Return<string, Exception>[] results =
			{
				Return<string, Exception>.Failure(error, "anonymous"),
				Return<string>.Failure("no name", "anonymous"),
				Return.Failure<string>(error, "anonymous"),
				Return.Failure<string>("no name", "anonymous"),
			};
			Assert.All(results, result =>
			{
				Assert.Equal("anonymous", result.Value);
				Assert.Equal("no name", result.Error.Message);
				Assert.Equal("no name", result.Message);
			});
		}

		[Fact]
		public void FailureFromAMessage()
		{
			Assert.Equal("bad input", Return<int>.Failure("bad input").Message);
			Assert.Equal("disk full", Return.Failure("disk full").Error.Message);
			// An empty message still yields a non-null Error, so an empty Message cannot tell
			// failure from success.
			var empty = Return<int>.Failure(string.Empty);
			Assert.NotNull(empty.Error);
			Assert.Equal(string.Empty, empty.Message);
		}

		[Fact]
		public void BoolOnlyResult()
		{
			// Success() on the non-generic Return yields true, and Success("saved") keeps its text
			// as Message although it succeeded.
			Assert.True(Return.Success().Value);
			Assert.Equal("saved", Return.Success("saved").Message);
			// The second argument is the fallback Value, so true here does not mean success.
			var fallback = Return.Failure("disk full", true);
			Assert.True(fallback.Value);
			Assert.Equal("disk full", fallback.Message);
		}

		[Fact]
		public void ReadingTheOutcome()
		{
			var success = Return<string>.Success("ok");
			var failure = Return<string>.Failure("bad input");
			Assert.True(success.IsSuccess);
			Assert.False(success.IsFailure);
			Assert.False(failure.IsSuccess);
			Assert.True(failure.IsFailure);
#pragma warning disable CS0618
			Assert.True(success.HasValue);
			Assert.False(failure.HasValue);
			// The obsolete implicit bool conversion agrees with IsSuccess.
			Assert.True(success);
			Assert.False(failure);
#pragma warning restore CS0618
		}

		[Fact]
		public void OutcomeFollowsHowTheResultWasBuiltNotItsValue()
		{
			Return<int, FormatException> converted = new FormatException("not a number");
			Assert.True(Return.Failure("disk full").IsFailure);
			Assert.True(converted.IsFailure);
			Assert.True(Return<string>.Failure("no name", "anonymous").IsFailure);
			// A null value still counts as success, and a failure with a fallback still counts as
			// failure.
			Assert.True(Return<string>.Success(null).IsSuccess);
			Assert.True(Return.Success("saved").IsSuccess);
#pragma warning disable CS0618
			Assert.False(Return.Failure("disk full"));
#pragma warning restore CS0618
		}
	}
}
