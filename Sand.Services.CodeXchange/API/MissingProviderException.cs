using System;

namespace Sand.Services.CodeXchange.API
{
    /// <summary>
    /// Thrown when the service layer is used before its connection or security provider is set.
    /// </summary>
    public class MissingProviderException : Exception
    {
        public MissingProviderException(string message) : base(message)
        {
        }
    }
}
