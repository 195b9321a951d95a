/*
 * Trial record shaped like Training but with a tag filter instead of a type: open weekdays,
 * today's open state and count, optional reopen time, and its stages.
 */
using System;

namespace Elsavio.Core.WebApi.Response.Trial
{
    /// <summary>
    /// 試練。TagFlags は連れて行けるキャラクターのタグ (空なら制限なし)。
    /// </summary>
    public class Trial
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public string TagFlags { get; set; }
        public DayOfWeek[] OpenDayOfWeeks { get; set; }
        public bool IsOpen { get; set; }
        public byte BattleNum { get; set; }
        public uint? ReopenedAt { get; set; }
        public TrialStage[] Stages { get; set; }
    }
}
