// Stand-in for UnityEngine.Input (engine): the host has no keyboard or device keys, so no key is ever down.
namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static partial class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
    }
}
