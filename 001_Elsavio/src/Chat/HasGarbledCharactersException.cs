/*
 * Parameterless exception; a chat post failing with it opens alertInputSpecialCharacter.
 */
using System;

namespace Elsavio.Chat
{
    public class HasGarbledCharactersException : Exception
    {
        public HasGarbledCharactersException()
        {
        }
    }
}
