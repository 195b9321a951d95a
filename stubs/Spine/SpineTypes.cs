// Stand-in for the Spine runtime: the types ISound.cs's Spine interfaces name, and the skeleton the game calls.
namespace Spine
{
    public partial class AtlasPage { }
    public partial class ExposedList<T> { }
    public partial class Event { }

    // Plain stand-in: holds the skin's name and the colour alpha; nothing is posed or drawn.
    public partial class Skeleton
    {
        public float a = 1;
        readonly SkeletonData data = new SkeletonData();
        public SkeletonData Data { get { return data; } }
        public Skin Skin { get; private set; }
        public void SetSkin(string skinName) { Skin = new Skin(skinName); }
        public void SetSlotsToSetupPose() { }
    }

    // The stand-in has no skeleton files, so its data knows no skins.
    public class SkeletonData
    {
        public Skin FindSkin(string skinName) { return null; }
    }

    public class Skin
    {
        public string Name { get; private set; }
        public Skin(string name) { Name = name; }
    }
}
