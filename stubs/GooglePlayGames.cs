// Stand-in for the rest of the Google Play Games plugin: the types that src/GooglePlayGames only
// names, empty.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }

	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }

	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public class EndpointDetails { }
}
