/*
 * Guild chat window that, when given a guild, shows its name, or a localised beginner-guild label
 * for Beginner-category guilds, before the shared chat initialisation; with a null guild the name
 * text is left unchanged.
 */
using UnityEngine;
using Elsavio.Chat;
using Elsavio.Core.Game.Guild;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Chat;
using UnityEngine.UI;

namespace Elsavio.UI
{
    public class GuildChatContainer : AbstractChatUIContainer
    {
        [SerializeField]
        Text txtGuildName;

        public void Init(IChatHandler chatHandler, Core.WebApi.Response.Guild.Guild guild = null)
        {
            if (guild != null)
            {
                txtGuildName.text = guild.Category == GuildCategory.Beginner ? GlobalContainer.LocalizationManager.GetText("UI.Noun.BeginnerGuildName") : guild.Name;
            }
            base.Init(chatHandler);
        }
    }
}
