/*
 * Checks the string-conversion extension methods: padded digits parse, while blank, null or
 * malformed text gives 0, and dates must be compact year-month-day digits.
 */
using System;
using BraviRa.Components;
using Xunit;

namespace BraviRa.Tests
{
    public class StringHelperTests
    {
        [Theory]
        [InlineData(" 42 ", 42)]
        [InlineData("", 0)]
        [InlineData(null, 0)]
        [InlineData("12a", 0)]
        public void ParsesNumbers(string input, int expected)
        {
            // A null input still reaches the extension method, because the call compiles to a
            // static method call.
            Assert.Equal(expected, input.getNumFromString());
        }

        [Theory]
        [InlineData("12.50", "12.50")]
        [InlineData("", "0")]
        [InlineData("abc", "0")]
        public void ParsesDecimals(string input, string expected)
        {
            Assert.Equal(decimal.Parse(expected), input.getDecimalFromString());
        }

        [Fact]
        public void ParsesDates()
        {
            Assert.Equal(new DateTime(2024, 1, 31), "20240131".getDateTimeFromString());
            // Dashed dates give DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, "2024-01-31".getDateTimeFromString());
            // Only the date part is compared, since an empty string yields today with a time.
            Assert.Equal(DateTime.Today, "".getDateTimeFromString().Date);
        }
    }
}
