// Plain stand-in for the Soomla store (a billing service), in memory: thrown when a balance does not cover a price.
namespace Soomla
{
	public class InsufficientFundsException : System.Exception
	{
		public InsufficientFundsException(string itemId, string currencyItemId)
			: base("not enough " + currencyItemId + " to buy " + itemId) { }
	}
}
