using System;
using SplitTesting.Extensions;
using Xunit;

namespace SplitTesting.Tests
{
	public class SplitTestingTests
	{
		[Fact]
		public void StringExtensions()
		{
			Assert.Equal("myTest", "MyTest".LowerizeFirstLetter());
			Assert.Throws<ArgumentOutOfRangeException>(() => "".LowerizeFirstLetter());
			Assert.True("Tests/my_test1".ContainsOnlyAllowedCharacters());
			Assert.False("my-test".ContainsOnlyAllowedCharacters());
		}
	}
}
