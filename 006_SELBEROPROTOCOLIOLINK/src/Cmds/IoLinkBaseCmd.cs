/*
 * Builds IO-Link command objects that map a list of business-object variables onto one device
 * index, its sub-indexes, or the process data of one direction. Each command registers with its
 * base class under a key from GetHashKey. The same key can be rebuilt from a transaction info to
 * find the command that owns a response. Read and write transactions are made from the stored
 * index, sub-index and direction. Derived classes turn variables into bytes through GetCmdData and
 * bytes back into variables through SetCmdData. After a confirmed write,
 * OnWriteTransactionResponse copies the written values into the other data set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CWGenericBase;
using CWIoLinkCommunication;
using CWBaseDefinitions;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Cmds;

namespace SELBERO.PROTOCOL.IOLINK.Cmds 
{
    [ComVisible(false)]
    public class IoLinkBaseCmd : BaseCmd
    {
        #region private
        /// <summary>
        /// Only the direction constructor changes this, setting it to ProcessData; the index
        /// constructors leave it at 0. Reads and writes compare it with ReadWrite to choose between
        /// index access and process data.
        /// </summary>
        private enumIOLinkCmdType m_CmdType = 0;
        /// <summary>
        /// When false, writes go to sub-index 0 and the variable's own sub-index is sent as the
        /// request sub-index instead.
        /// </summary>
        private bool m_SupportsSubIndex = true;
        private ushort m_IoLinkIndex = 0;
        private byte m_IoLinkSubIndex = 0;
        private enumIOLinkDirection m_IoLinkDirection;
        /// <summary>
        /// Key for index access; sub-index 0 is left out. Index 16 gives "INDEX_16", and index 16
        /// with sub-index 3 gives "INDEX_16_SUBINDEX_3".
        /// </summary>
        public static string GetHashKey(ushort iolinkindex, ushort iolinksubindex){
            string hash = "INDEX_" + iolinkindex.ToString();

            if (iolinksubindex > 0) {
                hash += "_SUBINDEX_" + iolinksubindex.ToString();
            }

            return hash;
        }

        public static string GetHashKey(enumIOLinkDirection direction)
        {
            return "PROCESSDATA_" + direction.ToString();
        }

        /// <summary>
        /// Rebuilds the key a command was registered under from the transaction it produced.
        /// Process-data reads use their direction, and a process-data output write maps to the
        /// input direction key. Index reads and writes use their index, adding the sub-index only
        /// when usesubindex is true. Any other info type leaves the key as initialized.
        /// </summary>
        public static string GetHashKey(CWGenericBase.BaseTransactionInfo info, bool usesubindex){
            string hash = "";

            if (info is IOLinkReadProcessDataInfo)
            {
                hash = GetHashKey((info as IOLinkReadProcessDataInfo).IoLinkDirection);
            }
            else if (info is IOLinkWriteOutputProcessDataInfo) {
                hash = GetHashKey(enumIOLinkDirection.input);
            }
            else if (info is IOLinkReadTransactionInfo) {
                IOLinkReadTransactionInfo readinfo = info as IOLinkReadTransactionInfo;

                hash = IoLinkBaseCmd.GetHashKey(readinfo.ReadIndex, (usesubindex) ? readinfo.ReadSubIndex : (ushort)0);
            }
            else if (info is IOLinkWriteTransactionInfo)
            {
                IOLinkWriteTransactionInfo writeinfo = info as IOLinkWriteTransactionInfo;

                hash = IoLinkBaseCmd.GetHashKey(writeinfo.WriteIndex, (usesubindex) ? writeinfo.WriteSubIndex : (ushort)0);
            }

            return hash;
        }
        #endregion
        #region constructor
        /// <summary>
        /// The index-only constructors register under the sub-index 0 key; the supportssubindex
        /// constructor also leaves m_IoLinkSubIndex at 0.
        /// </summary>
        public IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, int var, params  int[] vars)
            : base(bo, IoLinkBaseCmd.GetHashKey(iolinkindex, 0), var, vars)
        {
            m_IoLinkIndex = iolinkindex;
        }

        public IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, bool supportssubindex, int var, params  int[] vars)
            : base(bo, IoLinkBaseCmd.GetHashKey(iolinkindex, 0), var, vars)
        {
            m_IoLinkIndex = iolinkindex;
            m_SupportsSubIndex = supportssubindex;
        }

        public IoLinkBaseCmd(BaseBo bo, ushort iolinkindex, byte iolinksubindex, int var, params int[] vars)
            : base(bo, IoLinkBaseCmd.GetHashKey(iolinkindex, iolinksubindex), var, vars)
        {
            m_IoLinkIndex = iolinkindex;
            m_IoLinkSubIndex = iolinksubindex;
        }

        public IoLinkBaseCmd(BaseBo bo, enumIOLinkDirection direction, int var, params int[] vars)
            : base(bo, IoLinkBaseCmd.GetHashKey(direction), var, vars)
        {
            m_IoLinkDirection = direction;
            m_CmdType = enumIOLinkCmdType.ProcessData;
        }
        #endregion
        #region protected
        /// <summary>
        /// Overridden to unpack a response into the variables; the base version handles nothing and
        /// returns false.
        /// </summary>
        protected virtual bool SetCmdData(byte iosubindex, byte[] response){
            return false;
        }

        /// <summary>
        /// Overridden to pack variables for a write at the given sub-index, where 0 means the whole
        /// object. Returning null here makes GetWriteTransaction retry with sub-index 0.
        /// </summary>
        protected virtual byte[] GetCmdData(byte iolinksubindex){
            return null;
        }

        /// <summary>
        /// Sealed so that the base class's parameterless request always means sub-index 0.
        /// </summary>
        protected sealed override byte[] GetCmdData(){
            return GetCmdData(0);
        }
        #endregion
        #region override

        /// <summary>
        /// ReadWrite commands read their index and stored sub-index; all other commands read
        /// process data in the stored direction.
        /// </summary>
        public override BaseTransactionInfo GetReadTransaction(string commref)
        {
            BaseTransactionInfo readinfo = null;

            if (m_CmdType == enumIOLinkCmdType.ReadWrite)
            {
                readinfo = IOLinkReadTransactionInfo.MakeReadTransaction(commref, m_IoLinkIndex, m_IoLinkSubIndex);
            }
            else
            {
                readinfo = IOLinkReadProcessDataInfo.MakeReadTransaction(commref, m_IoLinkDirection);
            }

            return readinfo;
        }

        /// <summary>
        /// Makes the same choice as the override above and stamps the given transaction type on the
        /// result.
        /// </summary>
        public BaseTransactionInfo GetReadTransaction(string commref, TRANSACTION_TYPE type){
            BaseTransactionInfo readinfo = null;

            if (m_CmdType == enumIOLinkCmdType.ReadWrite){
                readinfo = IOLinkReadTransactionInfo.MakeReadTransaction(commref, m_IoLinkIndex, m_IoLinkSubIndex);
                readinfo.Type = type;
            }
            else{
                readinfo = IOLinkReadProcessDataInfo.MakeReadTransaction(commref, m_IoLinkDirection);
                readinfo.Type = type;
            }

            return readinfo;
        }

        public override BaseTransactionInfo GetWriteTransaction(string commref)
        {
            return GetWriteTransaction(commref, Dataset);
        }

        public BaseTransactionInfo GetWriteTransaction(string commref, DATASET dataset)
        {
            return GetWriteTransaction(commref, dataset, null);
        }

        public BaseTransactionInfo GetWriteTransaction(string commref, int? varid)
        {
            return GetWriteTransaction(commref, Dataset, varid);
        }

        /// <summary>
        /// Returns null for process-data commands. Otherwise, if varid is given, the sub-index is
        /// taken from that variable's position in VarList.
        /// </summary>
        public BaseTransactionInfo GetWriteTransaction(string commref, DATASET dataset, int? varid)
        {
            BaseTransactionInfo writeinfo = null;

            if (m_CmdType == enumIOLinkCmdType.ReadWrite)
            {
                byte iolinksubindex = m_IoLinkSubIndex;
                byte? requestsubindex = null;
                byte[] cmddata = null;

                if (varid != null) {
                    iolinksubindex = GetIoLinkSubIndex((int)varid);
                }

                // The lock keeps the temporary Dataset switch and the GetCmdData calls together.
                // The finally block restores the original data set even when packing throws, so
                // other users of Dataset never see the swapped value.
                lock(LockObject)
                {
                    if (dataset != Dataset)
                    {
                        DATASET currentdataset = Dataset;
                        Dataset = dataset;
                        try
                        {
                            cmddata = GetCmdData(iolinksubindex);
                            // The parameterless GetCmdData resolves to GetCmdData(0), so a null
                            // result for a sub-index falls back to packing the whole object.
                            if (cmddata == null)
                            {
                                cmddata = GetCmdData();
                            }
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally {
                            Dataset = currentdataset;
                        }
                       
                    }
                    else
                    {
                        cmddata = GetCmdData(iolinksubindex);
                        if (cmddata == null){
                            cmddata = GetCmdData();
                        }
                    }
                }

                // Example: a command with eight variables and SupportsSubIndex false, asked for
                // the third variable, writes the whole object at sub-index 0 with request
                // sub-index 3.
                if ((iolinksubindex > 0) && (!m_SupportsSubIndex))
                {
                    requestsubindex = iolinksubindex;
                    iolinksubindex = 0;
                }

                writeinfo = MakeWriteTransaction(commref, iolinksubindex, cmddata, requestsubindex);
            }

            return writeinfo;
        }

        protected virtual BaseTransactionInfo MakeWriteTransaction(string commref, byte subindex, byte[] data, byte? requestsubindex)
        {
            return IOLinkWriteTransactionInfo.MakeWriteTransaction(commref, m_IoLinkIndex, subindex, data, requestsubindex);
        }

        /// <summary>
        /// Accepts only responses without a communication error. Index reads pass their own
        /// sub-index; any other info is treated as a process-data read and passed with sub-index 0.
        /// A null data response leaves the result false.
        /// </summary>
        protected override bool SetCmdData(BaseTransactionInfo info)
        {
            bool ok = false;

            if (info.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
            {
                byte[] data = null;
                byte subindex = 0;

                if (info is IOLinkReadTransactionInfo)
                {
                    IOLinkReadTransactionInfo readinfo = info as IOLinkReadTransactionInfo;
                    subindex = readinfo.ReadSubIndex;
                    data = readinfo.DataResponse;
                }
                else
                { 
                    data = (info as IOLinkReadProcessDataInfo).DataResponse;
                }

                if (data != null)
                {
                    ok = SetCmdData(subindex, data);
                }
            }

            return ok;
        }

        public override bool OnWriteTransactionResponse(BaseTransactionInfo info)
        {
            // A write the device answers with an IO-Link error code did not go through either.
            bool ok = base.OnWriteTransactionResponse(info) && !((info is IOLinkWriteTransactionInfo) && (((IOLinkWriteTransactionInfo)info).IoLinkErrorCode != 0));

            // After a successful write the written values are copied into the other data set, so
            // the online data set (DATASET_1) and DATASET_0 both match the device again.
            if (ok && (info is IOLinkWriteTransactionInfo))
            {
                IOLinkWriteTransactionInfo writeinfo = (IOLinkWriteTransactionInfo)info;
                // The data set that was not written from; it receives the copied values.
                DATASET other = (Dataset == DATASET.DATASET_1) ? DATASET.DATASET_0 : DATASET.DATASET_1;

                // Sub-index 0 means the whole object was written, so every variable in VarList is
                // copied.
                if (writeinfo.RequestSubIndex == 0 )
                {
                    CWGenericDataType variable1 = null;
                    CWGenericDataType variable2 = null;

                    foreach (int var in VarList)
                    {
                        variable1 = Bo.GetObject(other, var);
                        variable2 = Bo.GetObject(Dataset, var);

                        if ((variable1 != null) && (variable2 != null))
                        {
                            variable1.Value = variable2.Value;
                        }
                    }
                    
                }
                else
                {
                    // Picks the single variable at that position. A null request sub-index yields
                    // the whole VarList, and an out-of-range one yields null, so nothing is
                    // copied.
                    List<int> varlist = GetIoLinkSubIndexVarList(writeinfo.RequestSubIndex);
                    CWGenericDataType variable1 = null;
                    CWGenericDataType variable2 = null;

                    if (varlist != null)
                    {
                        foreach(int var in varlist){
                            variable1 = Bo.GetObject(other, var);
                            variable2 = Bo.GetObject(Dataset, var);

                            if ((variable1 != null) && (variable2 != null))
                            {
                                variable1.Value = variable2.Value;
                            }
                        }
                    }
                }
            }

            return ok;
        }

        #endregion
        #region public
        /// <summary>
        /// Sub-indexes are 1-based positions in VarList: for VarList [10, 11, 12], varid 12 gives
        /// 3. A command with a single variable, or a varid not in the list, gives 0.
        /// </summary>
        public virtual byte GetIoLinkSubIndex(int varid){
            byte subindex = 0;

            if (VarList.Count > 1) {
                for (int i = 0; i < VarList.Count; i ++) {
                    if (VarList[i] == varid) {
                        subindex = (byte)(i + 1);
                        break;
                    }
                }
            }

            return subindex;
        }

        /// <summary>
        /// Null returns VarList itself rather than a copy. A value from 1 to VarList.Count returns
        /// a new single-element list. 0 or a larger value returns null.
        /// </summary>
        public virtual List<int> GetIoLinkSubIndexVarList(byte? subindex) {
            List<int> varlist = null;

            if (subindex == null)
            {
                varlist = VarList;
            }
            else {
                if ((subindex > 0) && (subindex <= VarList.Count)) {
                    varlist = new List<int>();
                    varlist.Add(VarList[subindex.Value - 1]);
                }
            }

            return varlist;
        }
        #endregion
        #region properties
        public ushort IoLinkIndex {
            get {
                return m_IoLinkIndex;
            }
        }

        public bool SupportsSubIndex {
            get {
                return m_SupportsSubIndex;
            }
        }
        #endregion
    }
}
