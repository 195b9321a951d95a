/*
 * Training record with open weekdays, today's open state and count, an optional reopen time and
 * its difficulty stages; System is imported here for DayOfWeek.
 */
using System;
using Elsavio.Core.Game.Training;

namespace Elsavio.Core.WebApi.Response.Training
{
    /// <summary>
    /// 秘密特訓。開く曜日、今日開いているか、今日の挑戦回数、再開時刻 (UNIX 時刻、無ければ null) とステージ。
    /// </summary>
    public class Training
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public TrainingType Type { get; set; }
        public DayOfWeek[] OpenDayOfWeeks { get; set; }
        public bool IsOpen { get; set; }
        public byte BattleNum { get; set; }
        public uint? ReopenedAt { get; set; }
        public TrainingStage[] Stages { get; set; }
    }
}
