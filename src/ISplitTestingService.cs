/*
 * Contract for registering split tests by type, fetching them, checking registration, and
 * signalling when a test is initialized, first rolled or finished.
 */
using System;
using SplitTesting.Extensions;

namespace SplitTesting
{
	public interface ISplitTestingService
	{
		void AddSplitTest<T>()
			where T : class, ISplitTest, new();

		T GetSplitTest<T>()
			where T : class, ISplitTest, new();

		bool WasAdded<T>() where T : class, ISplitTest, new();

		void Initialize();

        event Action<ISplitTest> SplitTestRolledFirstTime;
        event Action<ISplitTest> SplitTestFinished;
        event Action<ISplitTest> SplitTestInitialized;
	}
}
