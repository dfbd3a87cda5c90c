// Plain stand-in for the Soomla store (a billing service), in memory: the catalogue a game hands to StoreController.Initialize.
namespace Soomla
{
	public interface IStoreAssets
	{
		VirtualCurrency[] Currencies { get; }
		VirtualGood[] Goods { get; }
		VirtualCategory[] Categories { get; }
	}
}
