/*
 * Parameterless exception; a chat post failing with it opens alertLimitationPost.
 */
using System;

namespace Elsavio.Chat
{
    public class NoAuthorityException : Exception
    {
        public NoAuthorityException()
        {
        }
    }
}
