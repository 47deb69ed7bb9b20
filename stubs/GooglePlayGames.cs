// Stand-in for the Google Play Games plug-in: only what the game's scripts call. There is no real-time
// multiplayer server here: a quick game's request answers its listener, a second later, that the room
// did not connect.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public BasicApi.Multiplayer.RealtimeClient RealTime = new BasicApi.Multiplayer.RealtimeClient ();

		public static void Activate ()
		{
			Instance = new PlayGamesPlatform ();
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public interface RealTimeMultiplayerListener
	{
		void OnRoomConnected (bool success);
	}

	public class Participant
	{
	}

	public class RealtimeClient
	{
		public void CreateQuickGame (uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			UnityEngine.Engine.later (1f, () => listener.OnRoomConnected (false));
		}
	}
}
