// Plain stand-in for the Soomla store (a billing service), in memory: the catalogue's items.
namespace Soomla
{
	public abstract class VirtualItem
	{
		public string ItemId { get; }

		protected VirtualItem(string itemId)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string itemId) : base(itemId) { }
	}

	// A good priced in a currency (the currency's item id and an amount of it), or sold for real
	// money when it has no currency.
	public class VirtualGood : VirtualItem
	{
		public string CurrencyItemId { get; }
		public int Price { get; }
		public bool ForRealMoney { get { return CurrencyItemId == null; } }

		public VirtualGood(string itemId, string currencyItemId, int price) : base(itemId)
		{
			CurrencyItemId = currencyItemId;
			Price = price;
		}

		public static VirtualGood SoldForRealMoney(string itemId)
		{
			return new VirtualGood(itemId, null, 0);
		}
	}

	// Goods of one category: at most one of them is equipped at a time.
	public class VirtualCategory
	{
		public string Name { get; }
		public string[] GoodItemIds { get; }

		public VirtualCategory(string name, string[] goodItemIds)
		{
			Name = name;
			GoodItemIds = goodItemIds;
		}
	}
}
