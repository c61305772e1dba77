/*
 * Declares the IO-Link command classes for one device family; each class ties a fixed list of
 * variable ids to one IO-Link index and converts between those variables and the raw parameter
 * bytes. The constant indices in each class follow the order in which the variable ids are passed
 * to the base constructor, and base.GetObject looks up a variable by that position. GetCmdData,
 * where a class overrides it, builds the bytes for either one subindex or the whole record.
 * SetCmdData always decodes the whole record, whatever subindex it is given. A response shorter
 * than the record makes SetCmdData return false without touching any variable; otherwise it
 * returns true even when some variables are missing.
 */
using System;
using SELBERO.DTM.BusinessObject;
using CWGenericBase;
using SELBERO.DTM.General;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PROTOCOL.IOLINK.Cmds;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// Read-side command for a 17-byte threshold record. It overrides only SetCmdData and stores
    /// one derived key rather than individual fields.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdThreshold : IoLinkBaseCmd
    {
        /// <summary>
        /// Position 0 is the variable id passed right after the IO-Link index in the constructor.
        /// </summary>
        private const int CVARTHRESHOLD = 0;

        public IoLinkCmdThreshold(BaseBo bo, ushort iolinkindex, int varthreshold)
            : base(bo, iolinkindex, varthreshold) { }

        /// <summary>
        /// Needs at least 17 bytes. It hands the whole response to ThresholdInfo and stores that
        /// object's Hashkey in the single variable. The subindex is not used.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 17)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVARTHRESHOLD);
                // A missing variable is skipped, but the call still reports success.
                if (value != null) { value.Value = new ThresholdInfo(response).Hashkey; }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Echo-suppression record: one assemble-mode byte at subindex 1, then a table of 30 entries at
    /// subindices 2 to 0x1F. The entries repeat in groups of three sized 2, 1 and 2 bytes, so the
    /// full record is 1 + 10 × 5 = 51 bytes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdEchoSuppression : IoLinkBaseCmd
    {
        private const int CVARECHOSUPPRESSION = 0;

        /// <summary>
        /// varechosuppression becomes position 0, and the params ids fill positions 1 onward, one
        /// per table subindex.
        /// </summary>
        public IoLinkCmdEchoSuppression(BaseBo bo, ushort iolinkindex, int varechosuppression, params int[] vars)
            : base(bo, iolinkindex, varechosuppression, vars) { }

        /// <summary>
        /// For subindex 1 it returns the one mode byte. For 2 to 0x1F it returns that table entry
        /// alone. Any other value, including 0, is rewritten to 0 and yields the whole 51-byte
        /// record, mode byte first.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] myret = null;
            CWGenericDataType value = null;
            int nIndex = 0;
            int nRow = 0;
            /*read mode*/
            if (iolinksubindex == 0x01)
            {
                myret = new byte[1];
            }
            else
                if ((iolinksubindex >= 0x02) && (iolinksubindex <= 0x1F))
                {
                    // The column position within its group of three fixes the width. For example,
                    // subindex 5 gives (5−2)%3 = 0, a 2-byte entry, while subindex 6 gives 1, a
                    // 1-byte entry.
                    nRow = (iolinksubindex - 2) % 3;
                    switch (nRow)
                    {
                        case 0:
                        case 2:
                            myret = new byte[2];
                            break;
                        case 1:
                            myret = new byte[1];
                            break;
                    }
                }
                else
                {
                    // 51 bytes is the mode byte plus ten 5-byte groups. Resetting the subindex to
                    // 0 makes every block below write its part.
                    myret = new byte[51];
                    iolinksubindex = 0;
                }

            #region Assemble Mode
            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                value = base.GetObject(CVARECHOSUPPRESSION);
                // Only the low 8 bits of the mode value fit in its slot.
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            #endregion Assemble Mode

            #region Case Table
            // The loop visits every table subindex in order. In whole-record mode this packs the
            // entries back to back after the mode byte. In single-entry mode only the matching
            // column writes, starting at offset 0.
            for (int nCol = 2; nCol <= 0x1F; nCol++)
            {
                if (iolinksubindex == 0 || iolinksubindex == nCol)
                {
                    // Table subindex n maps to variable position n−1, so subindex 2 reads position
                    // 1 and 0x1F reads position 30.
                    value = base.GetObject(nCol-1);
                    if (value != null)
                    {
                        // Two-byte entries are written high byte first.
                        nRow = (nCol - 2) % 3;
                        switch (nRow)
                        {
                            case 0:
                            case 2:
                                myret[nIndex++] = ToolFunctions.HighByte(value.Int);
                                myret[nIndex++] = ToolFunctions.LowByte(value.Int);
                                break;
                            case 1:
                                myret[nIndex++] = (byte)value.Int;
                                break;
                        }
                    }
                }
            }
            #endregion Case Table

            return myret;
        }

        /// <summary>
        /// Needs the full 51-byte record, whatever the subindex. Byte 0 goes to the mode variable.
        /// The remaining bytes are walked with the same 2/1/2 width pattern GetCmdData uses, so
        /// entry offsets match in both directions.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 0x33)
            {
                CWGenericDataType value = null;
                // Table data starts right after the mode byte at offset 0.
                int nIndex = 1;
                /*Assemble*/
                value = base.GetObject(CVARECHOSUPPRESSION);
                if (value != null) { value.Value = response[0]; }
                // Holds the latest decoded value per row of the pattern. Only the slot for the
                // current row is read back, so each entry is stored before the next one overwrites
                // it.
                int[] myvalue = new int[3] { 0, 0, 0 };
                /*Table*/
                for (int nCol = 2; nCol <= 0x1F; nCol++)
                {
                    int nRow = (nCol - 2) % 3;
                    switch (nRow)
                    {
                        case 0:
                        case 2:
                            // The two bytes are combined in the order GetCmdData wrote them, high
                            // then low.
                            myvalue[nRow] = ToolFunctions.MakeWord(response[nIndex], response[nIndex + 1]);
                            nIndex += 2;
                            break;
                        case 1:
                            myvalue[nRow] = response[nIndex++] ; 
                            break;
                    }
                    // The cursor advances even when the variable is missing, so later entries keep
                    // their offsets.
                    value = base.GetObject(nCol - 1);
                    if (value != null) { value.Value = myvalue[nRow]; }
                }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Read-side command that turns a 4-byte counter into an operating-hours text.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdOperatingHours : IoLinkBaseCmd
    {
        private const int CVAROPERATINGHOURS = 0;

        public IoLinkCmdOperatingHours(BaseBo bo, ushort iolinkindex, int varoperatinghours)
            : base(bo, iolinkindex, varoperatinghours) { }

        /// <summary>
        /// Needs 4 bytes. The subindex is not used.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 0x04)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVAROPERATINGHOURS);
                // The four bytes are joined into one 32-bit count in quarter-hour steps, scaled by
                // 0.25 and formatted with two decimals plus "h". For example, a count of 10 gives
                // "2.50h". The decimal separator follows the current culture.
                if (value != null) { value.Value = (0.25 * ToolFunctions.MakeDWord(ToolFunctions.MakeWord(response[0],response[1]),ToolFunctions.MakeWord(response[2],response[3]))).ToString("0.00") + "h"; }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Read-side command that decodes two button states from one status byte.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdButtonState: IoLinkBaseCmd
    {
        private const int CVARBUTTON1 = 0;
        private const int CVARBUTTON2 = 1;

        public IoLinkCmdButtonState(BaseBo bo, ushort iolinkindex, int varbutton1, int varbutton2)
            : base(bo, iolinkindex, varbutton1, varbutton2) { }

        /// <summary>
        /// Needs 4 bytes, but only the last of them is examined.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 0x04)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVARBUTTON1);
                // Bit 0 of byte 3 feeds the first button variable, and bit 1 feeds the second.
                if (value != null) { value.Value = ToolFunctions.GetBit(response[3], 0); }
                value = base.GetObject(CVARBUTTON2);
                if (value != null) { value.Value = ToolFunctions.GetBit(response[3], 1); }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Analog-output record of nine 1-byte fields at subindices 1 to 9. Type and both mode fields
    /// are raw bytes. Current and voltage limits travel in tenths.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdAnalogOutput: IoLinkBaseCmd
    {
        private const int CVAROUTPUTTYPE = 0;
        private const int CVAROUTPUTMODE = 1;
        private const int CVARCURRENTLOW = 2;
        private const int CVARCURRENTHIGH = 3;
        private const int CVARVOLTAGELOW = 4;
        private const int CVARVOLTAGEHIGH = 5;
        private const int CVARERRORMODE = 6;
        private const int CVARERRORCURRENT = 7;
        private const int CVARERRORVOLTAGE = 8;

        public IoLinkCmdAnalogOutput(BaseBo bo, ushort iolinkindex, int varoutputtype, int varoutputmode, int varcurrentlow, int varcurrenthigh, int varvoltagelow, int varvoltagehigh, int varerrormode, int varerrorcurrent, int varerrorvoltage)
            : base(bo, iolinkindex, varoutputtype, varoutputmode, varcurrentlow, varcurrenthigh, varvoltagelow, varvoltagehigh, varerrormode, varerrorcurrent, varerrorvoltage) { }

        /// <summary>
        /// Subindices 1 to 9 return that one field. Any other value, including 0, is rewritten to 0
        /// and returns all nine bytes in subindex order.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] myret = null;
            CWGenericDataType value = null;
            int nIndex = 0;
            if (iolinksubindex >= 0x01 && iolinksubindex <= 0x09)
            {
                myret = new byte[1];
            }
            else
            {
                myret = new byte[9];
                iolinksubindex = 0;
            }
            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                value = base.GetObject(CVAROUTPUTTYPE);
                // Unscaled enum-like fields are copied as raw bytes.
                if (value != null) { myret[nIndex++] = value.Byte; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                value = base.GetObject(CVAROUTPUTMODE);
                if (value != null) { myret[nIndex++] = value.Byte; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                value = base.GetObject(CVARCURRENTLOW);
                // Floats are scaled by 10 and rounded to the nearest byte; for example, 12.5
                // becomes 125. Convert.ToByte throws OverflowException when the scaled value
                // rounds outside 0 to 255, so the usable range is 0 to 25.5.
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            if (iolinksubindex == 0 || iolinksubindex == 4)
            {
                value = base.GetObject(CVARCURRENTHIGH);
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            if (iolinksubindex == 0 || iolinksubindex == 5)
            {
                value = base.GetObject(CVARVOLTAGELOW);
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            if (iolinksubindex == 0 || iolinksubindex == 6)
            {
                value = base.GetObject(CVARVOLTAGEHIGH);
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            if (iolinksubindex == 0 || iolinksubindex == 7)
            {
                value = base.GetObject(CVARERRORMODE);
                if (value != null) { myret[nIndex++] = value.Byte; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 8)
            {
                value = base.GetObject(CVARERRORCURRENT);
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            if (iolinksubindex == 0 || iolinksubindex == 9)
            {
                value = base.GetObject(CVARERRORVOLTAGE);
                if (value != null) { myret[nIndex++] = Convert.ToByte(value.Float * 10.0f); }
            }
            return myret;
        }

        /// <summary>
        /// Needs all nine bytes, whatever the subindex. Each byte lands on the variable with the
        /// same position, and scaled fields are divided back by 10.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 0x09)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVAROUTPUTTYPE);
                if (value != null) { value.Value = response[0]; }
                value = base.GetObject(CVAROUTPUTMODE);
                if (value != null) { value.Value = response[1]; }
                value = base.GetObject(CVARCURRENTLOW);
                // The stored value is a double, so byte 125 becomes 12.5.
                if (value != null) { value.Value = 0.1 * response[2]; }
                value = base.GetObject(CVARCURRENTHIGH);
                if (value != null) { value.Value = 0.1 * response[3]; }
                value = base.GetObject(CVARVOLTAGELOW);
                if (value != null) { value.Value = 0.1 * response[4]; }
                value = base.GetObject(CVARVOLTAGEHIGH);
                if (value != null) { value.Value = 0.1 * response[5]; }
                value = base.GetObject(CVARERRORMODE);
                if (value != null) { value.Value = response[6]; }
                value = base.GetObject(CVARERRORCURRENT);
                if (value != null) { value.Value = 0.1 * response[7]; }
                value = base.GetObject(CVARERRORVOLTAGE);
                if (value != null) { value.Value = 0.1 * response[8]; }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Echo-evaluation record: six 1-byte settings at subindices 1 to 6 and a 2-byte skip time at
    /// subindex 7, for 8 bytes in total.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdEcho: IoLinkBaseCmd
    {
        private const int CVARECHOSELECT = 0;
        private const int CVARNOECHOMODE = 1;
        private const int CVAREVALUATIONMETHOD = 2;
        private const int CVARMXN = 3;
        private const int CVARWEIGHT = 4;
        private const int CVARDEVIATION = 5;
        private const int CVARSKIPTIME = 6;

        public IoLinkCmdEcho(BaseBo bo, ushort iolinkindex, int varechoselect, int varnoechomode, int varevaluationmethod, int varmxn, int varweight, int vardeviation, int varskiptime)
            : base(bo, iolinkindex, varechoselect, varnoechomode, varevaluationmethod, varmxn, varweight, vardeviation, varskiptime) { }

        /// <summary>
        /// Subindices 1 to 6 give one byte and subindex 7 gives two. Any other value, including 0,
        /// is rewritten to 0 and produces the full 8-byte record in subindex order.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] myret = null;
            CWGenericDataType value = null;
            int nIndex = 0;
            if (iolinksubindex >= 0x1 && iolinksubindex <= 0x6)
            {
                myret = new byte[1];
            }
            else if (iolinksubindex == 7)
            {
                myret = new byte[2];
            }
            else
            {
                myret = new byte[8];
                iolinksubindex = 0;
            }
            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                value = base.GetObject(CVARECHOSELECT);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                value = base.GetObject(CVARNOECHOMODE);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                value = base.GetObject(CVAREVALUATIONMETHOD);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 4)
            {
                value = base.GetObject(CVARMXN);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 5)
            {
                value = base.GetObject(CVARWEIGHT);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 6)
            {
                value = base.GetObject(CVARDEVIATION);
                if (value != null) { myret[nIndex++] = (byte)value.Int; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 7)
            {
                value = base.GetObject(CVARSKIPTIME);
                // The skip time is written high byte first, as the last two bytes of the full
                // record.
                if (value != null) { myret[nIndex++] = ToolFunctions.HighByte(value.Int) ; myret[nIndex++] = ToolFunctions.LowByte(value.Int); }
            }
            return myret;
        }

        /// <summary>
        /// Needs all 8 bytes, whatever the subindex. Bytes 0 to 5 map one-to-one to the first six
        /// variables.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 8)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVARECHOSELECT);
                if (value != null) { value.Value = response[0]; }
                value = base.GetObject(CVARNOECHOMODE);
                if (value != null) { value.Value = response[1]; }
                value = base.GetObject(CVAREVALUATIONMETHOD);
                if (value != null) { value.Value = response[2] ; }
                value = base.GetObject(CVARMXN);
                if (value != null) { value.Value = response[3]; }
                value = base.GetObject(CVARWEIGHT);
                if (value != null) { value.Value = response[4]; }
                value = base.GetObject(CVARDEVIATION);
                if (value != null) { value.Value = response[5]; }
                value = base.GetObject(CVARSKIPTIME);
                // Bytes 6 and 7 are joined in the same order GetCmdData writes them.
                if (value != null) { value.Value = ToolFunctions.MakeWord(response[6], response[7]); }
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Evaluation record: five 1-byte widths and times at subindices 1 to 5, then three 2-byte
    /// values at subindices 6 to 8. The full record is 5 + 3 × 2 = 11 bytes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IoLinkCmdEvaluationConfiguration : IoLinkBaseCmd
    {
        private const int CVARBEAMWIDTH = 0;
        private const int CVARSMALLWIDTH = 1;
        private const int CVARMEDIUMWIDTH = 2;
        private const int CVARLARGEWIDTH = 3;
        private const int CVARBURSTTIME = 4;
        private const int CVARCYCLETIME = 5;
        private const int CVARFOREGROUNDSUPPRESSION = 6;
        private const int CVARBACKGROUNDSUPPRESSION = 7;



        public IoLinkCmdEvaluationConfiguration(BaseBo bo, ushort iolinkindex, int varbeamwidth, int varsmallwidth,int varmediumwidth, int varlargewidth, int varbursttime, int varcycletime, int varforegroundsuppression, int varbackgroundsuppression)
            : base(bo, iolinkindex, varbeamwidth, varsmallwidth, varmediumwidth, varlargewidth, varbursttime, varcycletime, varforegroundsuppression, varbackgroundsuppression) { }

        /// <summary>
        /// Subindices 1 to 5 give one byte and 6 to 8 give two. Any other value, including 0, is
        /// rewritten to 0 and produces the full 11-byte record.
        /// </summary>
        protected override byte[] GetCmdData(byte iolinksubindex)
        {
            byte[] myret = null;
            CWGenericDataType value = null;
            int nIndex = 0;
            if (iolinksubindex >= 0x1 && iolinksubindex <= 0x5)
            {
                myret = new byte[1];
            }
            else if (iolinksubindex >= 0x6 && iolinksubindex <= 0x8)
            {
                myret = new byte[2];
            }
            else
            {
                myret = new byte[11];
                iolinksubindex = 0;
            }
            if (iolinksubindex == 0 || iolinksubindex == 1)
            {
                value = base.GetObject(CVARBEAMWIDTH);
                // When a variable is missing, its slot is left as zero and the cursor still moves
                // on. That keeps every later field at its fixed offset in the full record.
                if (value != null) { myret[nIndex++] = (byte)value.Int; } else { nIndex += 1; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 2)
            {
                value = base.GetObject(CVARSMALLWIDTH);
                if (value != null) { myret[nIndex++] = (byte)value.Int; } else { nIndex += 1; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 3)
            {
                value = base.GetObject(CVARMEDIUMWIDTH);
                if (value != null) { myret[nIndex++] = (byte)value.Int; } else { nIndex += 1; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 4)
            {
                value = base.GetObject(CVARLARGEWIDTH);
                if (value != null) { myret[nIndex++] = (byte)value.Int; } else { nIndex += 1; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 5)
            {
                value = base.GetObject(CVARBURSTTIME);
                if (value != null) { myret[nIndex++] = (byte)value.Int; } else { nIndex += 1;}
            }
            if (iolinksubindex == 0 || iolinksubindex == 6)
            {
                value = base.GetObject(CVARCYCLETIME);
                // A missing two-byte field skips both of its bytes.
                if (value != null) { myret[nIndex++] = ToolFunctions.HighByte(value.Int); myret[nIndex++] = ToolFunctions.LowByte(value.Int); } else { nIndex += 2; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 7)
            {
                value = base.GetObject(CVARFOREGROUNDSUPPRESSION);
                if (value != null) { myret[nIndex++] = ToolFunctions.HighByte(value.Int); myret[nIndex++] = ToolFunctions.LowByte(value.Int); } else { nIndex += 2; }
            }
            if (iolinksubindex == 0 || iolinksubindex == 8)
            {
                value = base.GetObject(CVARBACKGROUNDSUPPRESSION);
                if (value != null) { myret[nIndex++] = ToolFunctions.HighByte(value.Int); myret[nIndex++] = ToolFunctions.LowByte(value.Int); } else { nIndex += 2; }
            }
            return myret;
        }

        /// <summary>
        /// Needs all 11 bytes, whatever the subindex. Offsets 0 to 4 are single bytes, and the
        /// 2-byte values sit at 5–6, 7–8 and 9–10, matching the layout GetCmdData writes.
        /// </summary>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            bool bRet = false;
            if (response != null && response.Length >= 11)
            {
                CWGenericDataType value = null;
                value = base.GetObject(CVARBEAMWIDTH);
                if (value != null) { value.Value = response[0]; }
                value = base.GetObject(CVARSMALLWIDTH);
                if (value != null) { value.Value = response[1]; }
                value = base.GetObject(CVARMEDIUMWIDTH);
                if (value != null) { value.Value = response[2]; }
                value = base.GetObject(CVARLARGEWIDTH);
                if (value != null) { value.Value = response[3]; }
                value = base.GetObject(CVARBURSTTIME);
                if (value != null) { value.Value = response[4]; }
                value = base.GetObject(CVARCYCLETIME);
                if (value != null) { value.Value = ToolFunctions.MakeWord(response[5], response[6]); }
                value = base.GetObject(CVARFOREGROUNDSUPPRESSION);
                if (value != null) { value.Value = ToolFunctions.MakeWord(response[7], response[8]); }
                value = base.GetObject(CVARBACKGROUNDSUPPRESSION);
                if (value != null) { value.Value = ToolFunctions.MakeWord(response[9], response[10]); }
                bRet = true;
            }
            return bRet;
        }
    }
}
