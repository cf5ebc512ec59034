/*
 * Exception type with no message, built only through its parameterless constructor.
 */
using System;

namespace Sand.Services.CodeXchange.API
{
    public class NotConnectedException : Exception
    {
        public NotConnectedException() : base()
        {
        }
    }
}
