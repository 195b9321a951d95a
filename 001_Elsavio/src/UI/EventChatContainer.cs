/*
 * Event chat panel that starts the shared chat UI with a handler and shows the player's force
 * name.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Chat;

namespace Elsavio.UI
{
	public class EventChatContainer : AbstractChatUIContainer
	{
		[SerializeField]
		Text txtForceName;

		public EventChatContainer ()
		{
		}

		public void Init (IChatHandler chatHandler, string forceName)
		{
			base.Init (chatHandler);
			txtForceName.text = forceName;
		}
	}
}
