/*
 * Master record for one battle action: its text key and class ID, animation name and trigger
 * times, eight generic integer arguments, optional targeting limits, hit effect and hit sound IDs,
 * attribute IDs and float parameters, and level-driven growth values.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Action
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public ushort ClassID { get; set; }
        public string AnimationName { get; set; }
        public float[] TriggerTimes { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public int Arg3 { get; set; }
        public int Arg4 { get; set; }
        public int Arg5 { get; set; }
        public int Arg6 { get; set; }
        public int Arg7 { get; set; }
        public int Arg8 { get; set; }
        /// <summary>
        /// These nullable targeting, effect and sound fields are null when the record gives no
        /// value, which is distinct from 0.
        /// </summary>
        public byte? MaxTargetNum { get; set; }
        public byte? TargetSortType { get; set; }
        public byte? TargetStateID { get; set; }
        public uint? HitCharacterEffectID { get; set; }
        public uint? HitSoundID { get; set; }
        public uint[] AttributeIDs { get; set; }
        public float[] AttributeParams { get; set; }
        public int LevelDrivenParam1 { get; set; }
        public float ParamGrowthRatio { get; set; }
    }
}
