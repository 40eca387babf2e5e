/*
 * Builds a Test-type message from the Core source that carries a single settable string.
 */
using Torbelio.Baselib.Enums.Message;
using Torbelio.Baselib.Messaging.Core;

namespace Torbelio.Baselib.Messaging.Message.System
{
    public class TestMessage : MessageBase
    {        
        public TestMessage(string test)
            : base(MessageType.Test, MessageSource.Core)
        {
           Test = test;
        }

        public string Test { get; set; }
    }
}
