/*
 * Declares the four groups A to D, an optional map giving each group an integer default, and the
 * split-test contract that receives its group through Init.
 */
using System.Collections.Generic;

namespace SplitTesting
{
	public enum SplitTestGroup
	{
		A,
		B,
		C,
		D
	}

	public interface IDefaultDistribution
	{
		Dictionary<SplitTestGroup, int> DefaultDistribution { get; }
	}

	public interface ISplitTest
	{
		void Init(SplitTestGroup currentGroup);

		string Identifier { get; }

        string StorageKey { get; }

		string PaymentParametersIdentifier { get; }

		SplitTestGroup CurrentGroup { get; }

		IEnumerable<SplitTestGroup> TestGroups { get; }
	}
}
