/*
 * Another player's public profile: ID, name, level and avatar character, with GuildID and
 * GuildRole nullable so they can be left unset.
 */
using Elsavio.Core.Game.Guild;

namespace Elsavio.Core.WebApi.Response
{
    /// <summary>
    /// 他のプレイヤーの公開情報 (チャット、ギルド、ランキングで表示する)。
    /// </summary>
    public class OtherPlayerStatus
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public ushort Level { get; set; }
        public uint AvatarCharacterID { get; set; }
        public uint? GuildID { get; set; }
        public GuildRole? GuildRole { get; set; }
    }
}
