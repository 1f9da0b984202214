/*
 * Tests that SafeSubstring returns "" or the remaining text, instead of throwing, for starts past
 * the end, lengths past the end and negative lengths.
 */
using Alvotor.Utilities.Extensions;
using Xunit;

namespace Alvotor.WPF.Tests {
    public class StringExtensionsTests {
        [Fact]
        public void SafeSubstringNeverThrowsPastTheEnd() {
            Assert.Equal("", "12".SafeSubstring(3));
            Assert.Equal("2", "12".SafeSubstring(1));
            Assert.Equal("", "".SafeSubstring(0, 1));
            Assert.Equal("23", "123".SafeSubstring(1, 5));
            Assert.Equal("1", "123".SafeSubstring(0, 1));
            Assert.Equal("", "123".SafeSubstring(0, -1));
        }
    }
}
