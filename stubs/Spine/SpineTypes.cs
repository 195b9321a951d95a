// Stand-in for the Spine runtime: the types ISound.cs's Spine interfaces name.
namespace Spine
{
    public class AtlasPage { }
    public class Skeleton { }
    public class ExposedList<T> { }
    public class Event { }
}
