/*
 * Guild API error result as sixteen independent bool flags, each false unless the response sets
 * it. Nothing here ranks the flags, so when more than one is true the caller decides which to
 * report.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    /// <summary>
    /// ギルド API のエラー。理由ごとのフラグ。
    /// </summary>
    public class GuildError
    {
        public bool CannotAcceptRequest { get; set; }
        public bool CannotDropOut { get; set; }
        public bool CanNotGreet { get; set; }
        public bool CannotJoin { get; set; }
        public bool CannotRequest { get; set; }
        public bool DuplicateRentalCharacterNo { get; set; }
        public bool GuildNotFound { get; set; }
        public bool HasRequest { get; set; }
        public bool IncludingNgWordInName { get; set; }
        public bool IsNotSameForce { get; set; }
        public bool IsNotSameGuild { get; set; }
        public bool MessageGarbled { get; set; }
        public bool NoAuthority { get; set; }
        public bool NoRequest { get; set; }
        public bool NoTarget { get; set; }
        public bool TargetGuildNotFound { get; set; }
    }
}
