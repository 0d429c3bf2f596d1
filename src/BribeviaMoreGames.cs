using UnityEngine;

public class BribeviaMoreGames : MonoBehaviour {

	public static BribeviaMoreGames mee;
	public static string ExitPageURL;
	public bool IsExitShowing, IsMoreGamesShowing;
	// The page kept ready to show.
	string loadedURL;

	void Awake () {
		mee = this;
	}

	public void ShowMoreGames () {
		// The cloud's more-games page when it gave one, else the store's list of the publisher's games.
		if (!string.IsNullOrEmpty (GirlGameConfigs.MoreGamesHtmlLink))
			showWebview (GirlGameConfigs.MoreGamesHtmlLink);
		else
			Application.OpenURL ("market://search?q=pub:" + GirlGameConfigs.moreGamePubId);
	}

	public void justLoadWebview (string url) {
		loadedURL = url;
	}

	public void showWebview (string url) {
		IsMoreGamesShowing = true;
		Application.OpenURL (url);
	}
}
