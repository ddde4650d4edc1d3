/*
 * Keeps one instance per registered split test type and, on Initialize, gives each one a group. A
 * test keeps its stored group if it still lists that group; otherwise it gets a weighted random
 * roll, which is written back to the supplied storage. Events report a discarded group, a fresh
 * roll and each initialization, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SplitTesting
{
	public class SplitTestingService : ISplitTestingService
	{
		/// <summary>
		/// Holds the group for each StorageKey and persists rolled groups between service
		/// instances.
		/// </summary>
		private readonly IDictionary<string, SplitTestGroup> storage;
		private readonly Dictionary<Type, ISplitTest> splitTests = new Dictionary<Type, ISplitTest>();
		private readonly Random random = new Random();

		public SplitTestingService(IDictionary<string, SplitTestGroup> storage)
		{
			this.storage = storage;
		}

		public event Action<ISplitTest> SplitTestRolledFirstTime;
		public event Action<ISplitTest> SplitTestFinished;
		public event Action<ISplitTest> SplitTestInitialized;

		public void AddSplitTest<T>() where T : class, ISplitTest, new()
		{
			// Dictionary.Add throws if the same type is registered twice.
			splitTests.Add(typeof(T), new T());
		}

		public T GetSplitTest<T>() where T : class, ISplitTest, new()
		{
			return (T)splitTests[typeof(T)];
		}

		public bool WasAdded<T>() where T : class, ISplitTest, new()
		{
			return splitTests.ContainsKey(typeof(T));
		}

		public void Initialize()
		{
			foreach (var splitTest in splitTests.Values)
			{
				var wasStored = storage.TryGetValue(splitTest.StorageKey, out var group);
				// A stored group that the test no longer lists counts as finished and is replaced.
				if (wasStored && splitTest.TestGroups.Contains(group))
				{
					splitTest.Init(group);
				}
				else
				{
					if (wasStored)
					{
						SplitTestFinished?.Invoke(splitTest);
					}
					group = Roll(splitTest);
					storage[splitTest.StorageKey] = group;
					splitTest.Init(group);
					SplitTestRolledFirstTime?.Invoke(splitTest);
				}
				SplitTestInitialized?.Invoke(splitTest);
			}
		}

		private SplitTestGroup Roll(ISplitTest splitTest)
		{
			// Without IDefaultDistribution every group weighs 1. With A=0 and B=1 the sum is 1 and
			// roll is 0: A leaves it at 0, B takes it to -1, so B wins and a zero-weight group is
			// never picked.
			var shares = (splitTest as IDefaultDistribution)?.DefaultDistribution ?? splitTest.TestGroups.ToDictionary(x => x, x => 1);
			var roll = random.Next(shares.Values.Sum());
			return shares.First(x => (roll -= x.Value) < 0).Key;
		}
	}
}
