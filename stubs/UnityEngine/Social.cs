// Stand-in for the engine's Social API (the platform sign-in service, not rebuilt here: no one is
// ever signed in), with its UnityEngine.SocialPlatforms namespace, and the UnityEngine.Advertisements
// and UnityEngine.EventSystems namespaces, which the scripts import but never call.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Social {
		public static ILocalUser localUser { get; } = new LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			if (callback != null) callback (false);
		}

		public static void ShowLeaderboardUI () {
			Debug.Log ("Social: no one is signed in; the leaderboard is not shown.");
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	class LocalUser : ILocalUser {
		public bool authenticated { get { return false; } }
		public void Authenticate (Action<bool> callback) {
			if (callback != null) callback (false);
		}
	}
}

namespace UnityEngine.Advertisements {
	class Placeholder { }
}

namespace UnityEngine.EventSystems {
	class Placeholder { }
}
