namespace Elsavio.Core.Game.Story
{
    /// <summary>
    /// ストーリーの区分。ノーマル (表) と裏ストーリー。
    /// </summary>
    public enum StoryCategory : byte
    {
        NormalStory = 1,
        BackStory = 2,
    }
}
