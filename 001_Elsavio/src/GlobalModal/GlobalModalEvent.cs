/*
 * Carries the command chosen on a modal panel back to the code that opened it.
 */
namespace Elsavio.GlobalModal
{
    public struct GlobalModalEvent
    {
        public GlobalModalCommand Command { get; set; }
    }
}
