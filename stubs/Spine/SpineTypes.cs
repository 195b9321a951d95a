// Stand-in for the Spine runtime: the types ISound.cs's Spine interfaces name.
namespace Spine
{
    public partial class AtlasPage { }
    public partial class Skeleton { }
    public partial class ExposedList<T> { }
    public partial class Event { }
}
