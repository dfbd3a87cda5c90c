using Soomla;
namespace Soomla.Zombie
{
	/// <summary>
	/// Listens to the store: once it is ready, the game's copy of the catalogue is filled.
	/// </summary>
	public class StoreEventHandler {
		
		public StoreEventHandler () {
			StoreController.StoreReady += onStoreReady;
		}
		
		void onStoreReady()
		{
			LocalStoreInfo.Init();
		}
	}
}
