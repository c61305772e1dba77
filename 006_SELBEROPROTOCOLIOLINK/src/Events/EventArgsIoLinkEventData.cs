/*
 * Event arguments carrying the read-only batch of IO-Link events just received.
 */
using System;
using System.Collections.ObjectModel;

namespace SELBERO.PROTOCOL.IOLINK.Events
{
    public class EventArgsIoLinkEventData : EventArgs
    {
        public readonly ReadOnlyCollection<CWIoLinkCommunication.IoLinkEventData> EventList;

        public EventArgsIoLinkEventData(ReadOnlyCollection<CWIoLinkCommunication.IoLinkEventData> eventlist)
        {
            EventList = eventlist;
        }
    }
}
