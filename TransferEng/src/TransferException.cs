/*
 * Exception that carries an error code alongside its message. ToString gives the code's number and
 * name with the message, in place of the default text with its stack trace. For the
 * TerminateOnError code it prints "Error: 4-TerminateOnError Messag: " followed by the message.
 */
using System;

namespace TransferEng
{
    class TransferException : Exception
    {
        public enum enumErrorCodes 
        {
            None = 0,
            XMLFileNotSet = 1,
            XMLFileNotFound,
            FormatTypeAttributeNotFound,
            TerminateOnError
        };

        enumErrorCodes m_ErrorCode;
        public enumErrorCodes ErrorCode
        {
            get
            {
                return m_ErrorCode;
            }
            set
            {
                m_ErrorCode = value;
            }
        }

        public TransferException(enumErrorCodes error, string sMsg)
            : base(sMsg)
        {
            m_ErrorCode = error;
        }

        public override string ToString()
        {
            return (string.Format("Error: {0}-{1} Messag: {2}", (int)ErrorCode, ErrorCode.ToString(), Message));
        }
    }
}
