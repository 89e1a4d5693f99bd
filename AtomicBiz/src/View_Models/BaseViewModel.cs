/*
 * Gives derived view models a message list, created empty with each instance.
 */
using System.Collections.Generic;

namespace AtomicBiz.View_Models
{
    public class BaseViewModel
    {
        public List<Message> Messages = new List<Message>();
    }
}
