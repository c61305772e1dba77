/*
 * Shared constants: a message key for the failed factory-reset notice, and the sets of characters
 * accepted in decimal, integer and signed decimal input.
 */
using System.Runtime.InteropServices;

namespace SELBERO.PF.UCF77.General
{
    [ComVisible (false)]
    class GeneralConsts
    {
#region  Messageboxes
        public const string CMSG_RESTOREFACTORYSETTINGSFAIL = "MsgRestoreFactorySettingsFail";
#endregion

        #region valid input chars
        public static readonly string CVALIDDECCHARS = "01234567890.,";
        public static readonly string CVALIDINTCHARS = "01234567890";
        public static readonly string CVALIDDECCHARSMINUS = "01234567890.,-";
        #endregion
    }


}
