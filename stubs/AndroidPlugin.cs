// Stand-in for the Android plug-in: Google Play sign-in and achievements, and in-app purchases.
// The sign-in state is set by the host; achievements are recorded; nothing is bought unless a
// test's own call buys it.
using System.Collections.Generic;

public class SA_Singleton<T> where T : new() {
	static T instance;

	public static T Instance {
		get {
			if (instance == null)
				instance = new T ();
			return instance;
		}
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public static class GooglePlayConnection {
	public static GPConnectionState State;
}

public class GooglePlayPlayer {
	public string name;
	public object icon;
}

public class GooglePlayManager {
	public GooglePlayPlayer player = new GooglePlayPlayer ();
	public List<string> unlocked = new List<string> ();

	public void RevealAchievementById (string id) {
	}

	public void UnlockAchievementById (string id) {
		unlocked.Add (id);
	}
}

public class PurchaseInventory {
	List<string> purchased = new List<string> ();

	public bool IsProductPurchased (string productId) {
		return purchased.Contains (productId);
	}

	public void BuyForTest (string productId) {
		purchased.Add (productId);
	}
}

public class AndroidInAppPurchaseManager {
	public PurchaseInventory Inventory = new PurchaseInventory ();
}
