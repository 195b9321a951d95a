using Elsavio.Chat;

namespace Elsavio.UI
{
    /// <summary>
    /// The world chat tab: the chat view over the global room, with nothing of its own.
    /// </summary>
    public class WorldChatContainer : AbstractChatUIContainer
    {
    }
}
