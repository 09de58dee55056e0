/*
 * An exception type built from a message string alone.
 */
using System;

namespace QuickCalc
{
    public class DBException : Exception
    {
        /// <summary>
        /// No inner exception is kept, only the message.
        /// </summary>
        public DBException(string message) : base(message)
        {

        }
    }
}
