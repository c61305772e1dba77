/*
 * COM-visible base DTM for IO-Link devices that lets its communication module unsubscribe from
 * events before the base release runs.
 */
using System.Runtime.InteropServices;

namespace SELBERO.PROTOCOL.IOLINK.Dtm
{
    [ComVisible(true)]
    public abstract class IoLinkDeviceDTM : SELBERO.DTM.Dtm.DeviceDTM, Jigfdt.Fdt100.IDtm
    {
        public IoLinkDeviceDTM() { }

        /// <summary>
        /// Entry point that IoLinkDeviceComm calls when the unsubscribe response arrives, to run
        /// the base release.
        /// </summary>
        internal void DoPrepareToReleaseCommunication() {
            base.PrepareToReleaseCommunication();
        }

        /// <summary>
        /// When no unsubscribe was started, the base release runs at once.
        /// </summary>
        bool Jigfdt.Fdt100.IDtm.PrepareToReleaseCommunication()
        {
            bool prepared = false;

            if (CommModule is SELBERO.PROTOCOL.IOLINK.Communication.IoLinkDeviceComm) {
                prepared = (CommModule as SELBERO.PROTOCOL.IOLINK.Communication.IoLinkDeviceComm).PrepareToReleaseCommunication();
            }
            
            if (!prepared){
                
                prepared = base.PrepareToReleaseCommunication();

            }
            
            return prepared;
        }
    }
}
