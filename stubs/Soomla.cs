// Stand-in for the Soomla store plugin (Soomla.Store): balances of virtual goods, kept in memory.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class VirtualGoodsStorage
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		public static int GetBalance(string itemId) { return balances.TryGetValue(itemId, out int balance) ? balance : 0; }
		public static int SetBalance(string itemId, int balance) { return balances[itemId] = balance; }
		public static int Remove(string itemId, int amount) { return SetBalance(itemId, GetBalance(itemId) - amount); }
	}
}
