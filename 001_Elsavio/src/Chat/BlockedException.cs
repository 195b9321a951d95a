/*
 * Parameterless exception; when a chat post fails with it, no alert opens.
 */
using System;

namespace Elsavio.Chat
{
    public class BlockedException : Exception
    {
        public BlockedException()
        {
        }
    }
}
