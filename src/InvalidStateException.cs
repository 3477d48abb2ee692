using System;

namespace welroNor
{
    /// <summary>
    /// This class can be used by the GUI to notify the operator
    /// OF INCOMPATIBLE PROGRAM STATES. This class does not concern
    /// VME communication. Use hardwareException for that purpose.
    /// </summary>
    public class InvalidStateException : System.InvalidOperationException
    {
        /// <summary>
        /// The type tells the GUI how severe the state is, so it can report it to the operator in a
        /// fitting way.
        /// </summary>
        public enum MessageType {INFO, DEBUG, WARNING, ERROR}
        public readonly MessageType MsgType;

        /// <summary>
        /// With no message, the base exception's default message is used.
        /// </summary>
        public InvalidStateException(MessageType type)
        {
            this.MsgType = type;
        }

        public InvalidStateException(MessageType type,string message) : base(message)
        {
            this.MsgType = type;
        }

        public InvalidStateException(MessageType type, string message, Exception inner) : base(message, inner)
        {
            this.MsgType = type;
        }

    }
}
