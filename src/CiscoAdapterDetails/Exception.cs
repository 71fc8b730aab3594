using System;
using System.Runtime.Serialization;

namespace CiscoAdapterDetails
{
    /// <summary>
    /// Exception thrown as part of an operation
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        /// <summary>
        /// Serialization of the exception
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">data from the sender</param>
        protected Exception(SerializationInfo info, StreamingContext context)
            : 
            base(info, context)
        {
        }

        /// <summary>
        /// Creates an excpetion with a message and an
        /// inner exception
        /// </summary>
        /// <param name="message">Message for the exception</param>
        /// <param name="innerException">Inner exception</param>
        public Exception(string message, System.Exception innerException)
            :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an excpetion with a message
        /// </summary>
        /// <param name="message">Message for the exception</param>
        public Exception(string message)
            :
            base(message)
        {
        }
    }
}
