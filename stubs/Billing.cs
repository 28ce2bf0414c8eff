// Stand-in for the app store's billing service, which cannot be had here: every purchase and
// restore answers unpaid. Only a test's own call to SetPaidForTest makes it answer paid.
using System.Collections.Generic;

public static class Billing
{
	static bool paid;
	static readonly List<string> bought = new List<string>();

	public static void SetPaidForTest(bool value) { paid = value; }

	/// <summary>True when the product was paid for.</summary>
	public static bool Purchase(string productId)
	{
		if (paid && !bought.Contains(productId)) bought.Add(productId);
		return paid;
	}

	/// <summary>True when the product was paid for earlier; never while unpaid.</summary>
	public static bool Restore(string productId)
	{
		return paid && bought.Contains(productId);
	}
}
