/*
 * A typed text message, collected in BaseViewModel.Messages.
 */
using System;

namespace AtomicBiz.View_Models
{
    public class Message
    {
        public MessageType Type { get; set; }

        public string Text { get; set; }
    }
}
