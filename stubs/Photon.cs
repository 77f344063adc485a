// Stand-in for Photon PUN: a game's server is not rebuilt and nothing goes over a network; only the members that src/ calls.
public class PhotonPlayer {
	public string name;
	public bool isLocal;
}

public class PhotonView : Photon.MonoBehaviour {
	public PhotonPlayer owner;
	public bool isMine { get { return owner.isLocal; } }
}

namespace Photon {
	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
