/*
 * Checks that the service replaces a stored group the test no longer offers and keeps the rolled
 * group on the next start. It also pins the behaviour of the string extension helpers.
 */
using System;
using System.Collections.Generic;
using SplitTesting.Extensions;
using Xunit;

namespace SplitTesting.Tests
{
	public class SplitTestingTests
	{
		public class Test : ISplitTest, IDefaultDistribution
		{
			public void Init(SplitTestGroup currentGroup) => CurrentGroup = currentGroup;
			public string Identifier => null;
			public string StorageKey => "test";
			public string PaymentParametersIdentifier => null;
			public SplitTestGroup CurrentGroup { get; private set; }
			public IEnumerable<SplitTestGroup> TestGroups => DefaultDistribution.Keys;
			/// <summary>
			/// A has weight 0, so every roll lands on B.
			/// </summary>
			public Dictionary<SplitTestGroup, int> DefaultDistribution => new Dictionary<SplitTestGroup, int> { [SplitTestGroup.A] = 0, [SplitTestGroup.B] = 1 };
		}

		[Fact]
		public void ServiceKeepsRolledGroupAcrossStarts()
		{
			// C is not among Test's groups, so the first start must discard it. Both services
			// share this dictionary, so the second start sees the first start's write.
			var storage = new Dictionary<string, SplitTestGroup> { ["test"] = SplitTestGroup.C };
			var events = "";
			for (var start = 0; start < 2; start++)
			{
				var service = new SplitTestingService(storage);
				service.SplitTestFinished += x => events += "F";
				service.SplitTestRolledFirstTime += x => events += "R";
				service.SplitTestInitialized += x => events += $"I{x.CurrentGroup}{storage["test"]}";
				Assert.False(service.WasAdded<Test>());
				service.AddSplitTest<Test>();
				Assert.True(service.WasAdded<Test>());
				service.Initialize();
				Assert.Equal(SplitTestGroup.B, service.GetSplitTest<Test>().CurrentGroup);
			}
			Assert.Equal("FRIBBIBB", events);
		}

		[Fact]
		public void StringExtensions()
		{
			Assert.Equal("myTest", "MyTest".LowerizeFirstLetter());
			// Per these assertions, an empty string throws. Slashes, underscores and digits are
			// allowed, but a hyphen is not.
			Assert.Throws<ArgumentOutOfRangeException>(() => "".LowerizeFirstLetter());
			Assert.True("Tests/my_test1".ContainsOnlyAllowedCharacters());
			Assert.False("my-test".ContainsOnlyAllowedCharacters());
		}
	}
}
