// Stand-in for Photon PUN, the game's server: no network; the room, its players and the connection
// are state that the host sets.
public enum PeerState { Disconnected, Joined }

public class PhotonPlayer {
	public int ID;
	public string name;
}

public class Room {
	public int maxPlayers;
}

public static class PhotonNetwork {
	public static PhotonPlayer[] playerList = new PhotonPlayer[0];
	public static PhotonPlayer player = new PhotonPlayer ();
	public static PeerState connectionStateDetailed;
	public static Room room;
}
