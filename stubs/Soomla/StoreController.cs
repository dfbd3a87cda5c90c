// Plain stand-in for the Soomla store (a billing service), in memory: takes the catalogue and says when the store is ready.
namespace Soomla
{
	public static class StoreController
	{
		// Raised by Initialize once the catalogue is in StoreInfo.
		public static event System.Action StoreReady;

		// Replaces the catalogue; balances and equipped goods are kept for the run.
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Load(assets);
			System.Action ready = StoreReady;
			if (ready != null)
				ready();
		}

		internal static void ClearHandlers()
		{
			StoreReady = null;
		}
	}
}
