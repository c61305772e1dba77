/*
 * Decodes each two-byte IO-Link process-data response into switch-output states, a distance or
 * error text and, when enabled, a computed analog output value, and publishes them to the business
 * object's variables. SetCmdData also builds a pipe-separated trend row
 * (timestamp|output1|output2|distance|analog). That row is always written to the trend-data
 * variable and, while the log-active variable is non-zero, appended to the file named by the
 * log-filename variable according to the selected trend mode. Change-triggered modes keep a buffer
 * of rows seen before a trigger and a count of rows written after it, and frame each recorded
 * burst with -1 marker rows. OnLogActiveChanged resets this per-session state, and
 * OnLanguageChange refreshes the status strings used in the measurement text.
 */
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.General;
using System.Runtime.InteropServices;
using CWBaseDefinitions;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PROTOCOL.IOLINK.Cmds;
using CWIoLinkCommunication;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CWGenericBase;
using System.Text;

namespace SELBERO.PF.UCF77.Cmds
{
    /// <summary>
    /// Command Process Data
    /// </summary>
    [ComVisible(false)]
    public class IoLinkCmdProcessData : IoLinkBaseCmd
    {
        #region Constants
        /// <summary>
        /// Indices passed to GetObject; they match the order in which the constructor hands the
        /// distance, measurement, output 1, output 2 and trend variables to the base class.
        /// </summary>
        private const int CVARDISTANCE = 0;
        private const int CVARMEASUREMENT = 1;
        private const int CVAROUTPUT1 = 2;
        private const int CVAROUTPUT2 = 3;
        private const int CVARTRENDDATA = 4;
        /// <summary>
        /// The variables that select whether the "value changed" and "value exceeded" trend
        /// modes compare distance (0) or the analog value.
        /// </summary>
        private const int VARCHANGEDDISPLAYUNIT = (int)VAR.VarLogToleranceMode;
        private const int VAREXCEEDEDDISPLAYUNIT = (int)VAR.VarLogLimitMode;
        #endregion

        #region Fields
        /// <summary>
        /// When false, the analog field of each trend row is 0, and no analog scaling or
        /// output-text update takes place.
        /// </summary>
        private bool m_CalculateAnalogValue;
        /// <summary>
        /// Guards the file-logging section of SetCmdData, including the before-buffer, the
        /// after-count and the baseline fields.
        /// </summary>
        private object m_LockObject = new object();
        private CWGenericDataType m_StateObj;
        private CWGenericDataType m_FileObj;
        private CWGenericDataType m_ModeObj;
        /// <summary>
        /// Stopwatch for the timer-controlled mode; null means the next sample is stored at once
        /// and starts a new interval.
        /// </summary>
        private PerformanceTime m_Timer;
        /// <summary>
        /// Rows captured while a change-triggered mode is idle, oldest first, capped at the
        /// log-before setting; they are flushed ahead of the row that triggers a store.
        /// </summary>
        private List<string> m_BeforeList;
        /// <summary>
        /// Number of rows written since the last trigger, compared with the log-after setting;
        /// reset to 0 whenever a triggered row is stored.
        /// </summary>
        private int m_AfterCount;
        /// <summary>
        /// Previous sample's values, used as the baseline by the change, output and limit modes;
        /// null until the first sample of a logging session, so that sample never triggers.
        /// </summary>
        private Nullable<int> m_LastMeasurementValue;
        private Nullable<int> m_LastAnalogValue;
        private Nullable<int> m_LastOutput1;
        private Nullable<int> m_LastOutput2;
        /// <summary>
        /// Last analog value computed from a valid distance, reused when the analog error mode
        /// keeps the last value.
        /// </summary>
        private float m_LastValidValue;
        /// <summary>
        /// Selects the CSV row format in WriteFileValue; recomputed from the file extension each
        /// time logging is enabled.
        /// </summary>
        private bool m_CsvMode = true;
        /// <summary>
        /// Defaults used until OnLanguageChange replaces them with localized text; the constructor
        /// calls it straight away.
        /// </summary>
        private string m_NoEchoStr = "No Echo";
        private string m_ErrorStr = "Error (NE)";
        private string m_HWErrorStr = "Error (HW)";
        private string m_SNRErrorStr = "Error (SNR)";
        /// <summary>
        /// Written into the distance field of the trend row for every error code, and used as the
        /// distance for trend comparisons when the code is the no-echo/SNR error.
        /// </summary>
        private int m_NoEchoTrendValue;
        /// <summary>
        /// Row last written by a triggered store or an after-row; an empty string means no closing
        /// marker row is pending.
        /// </summary>
        private string m_LastWriteValue = "";
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="bo"></param>
        /// <param name="direction"></param>
        /// <param name="calculateanalogvalue"></param>
        /// <param name="noechotrendvalue"></param>
        /// <param name="vardistance"></param>
        /// <param name="varmeasurement"></param>
        /// <param name="varoutput1"></param>
        /// <param name="varoutput2"></param>
        /// <param name="vartrenddata"></param>
        public IoLinkCmdProcessData(BaseBo bo, enumIOLinkDirection direction, bool calculateanalogvalue, int noechotrendvalue, int vardistance, int varmeasurement, int varoutput1, int varoutput2, int vartrenddata)
            : base(bo, direction, vardistance, new int[] { varmeasurement, varoutput1, varoutput2, vartrenddata })
        {
            m_NoEchoTrendValue = noechotrendvalue;
            m_CalculateAnalogValue = calculateanalogvalue;
            // The log-active, log-mode and log-filename variables all come from the read/write
            // dataset and are read again on every response, so user changes apply to the next
            // sample.
            m_StateObj = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogActive);
            m_ModeObj = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogMode);

            // Any change of the log-active variable resets the logging session state in
            // OnLogActiveChanged.
            m_StateObj.AddDelegate(OnLogActiveChanged);
            m_FileObj = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogFilename);

            m_BeforeList = new List<string>();
            // Chains OnLanguageChange onto the module's language-changed delegate. Dispose later
            // removes it with a new delegate instance, which works because Delegate.Remove matches
            // by target and method.
            Bo.DTMModule.Delegates.DelegateLanguageChanged = (DelegateLanguageChanged)Delegate.Combine(Bo.DTMModule.Delegates.DelegateLanguageChanged, new DelegateLanguageChanged(OnLanguageChange));
            // Loads the localized strings for the current language right away instead of waiting
            // for the first change.
            OnLanguageChange(Bo.DTMModule.LanguageId);
        }

        /// <summary>
        /// Unhooks both handlers only when disposing and still hooked; setting m_StateObj to null
        /// makes a second call skip the unhooking.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if (disposing && (m_StateObj != null))
            {
                Bo.DTMModule.Delegates.DelegateLanguageChanged = (DelegateLanguageChanged)Delegate.Remove(Bo.DTMModule.Delegates.DelegateLanguageChanged, new DelegateLanguageChanged(OnLanguageChange));
                m_StateObj.RemoveDelegate(OnLogActiveChanged);
            }
            m_StateObj = null;
            return base.Dispose(disposing);
        }

        /// <summary>
        /// Reloads the four status strings, falling back to the English defaults; the langid
        /// argument is not read here.
        /// </summary>
        private void OnLanguageChange(int langid)
        {
            m_ErrorStr = Bo.GetLangString(VAR.LabelError.ToString(), "Error (NE)");
            m_NoEchoStr = Bo.GetLangString(VAR.LabelNoEcho.ToString(), "No Echo");
            m_HWErrorStr = Bo.GetLangString(VAR.LabelHWError.ToString(), "Error (HW)");
            m_SNRErrorStr = Bo.GetLangString(VAR.LabelSNRError.ToString(), "Error (SNR)");
        }

        /// <summary>
        /// Logger active state changed
        /// </summary>
        /// <param name="Changed">state object</param>
        private void OnLogActiveChanged(CWGenericDataType Changed)
        {
            Tracer.TraceIn();
            // Only changes in the read/write dataset are handled.
            if (Changed.DataSet == DATASET.DATASET_RW)
            {
                // Turning logging off drops the timer, so in timer-controlled mode the next
                // session stores its first sample at once.
                if (Changed.Int == 0)
                {
                    // disable, lösche timer
                    m_Timer = null;
                }
                else
                {
                    // enable, detect csv format
                    m_CsvMode = Path.GetExtension(m_FileObj.String).ToLower() == ".csv";
                }
                // Every transition clears the baselines, buffered rows, after-count and pending
                // marker, so a new session never compares against or flushes data from an earlier
                // one.
                m_LastAnalogValue = null;
                m_LastMeasurementValue = null;
                m_LastOutput1 = null;
                m_LastOutput2 = null;
                m_BeforeList.Clear();
                m_AfterCount = 0;
                m_LastValidValue = 0;
                m_LastWriteValue = "";
            }
            Tracer.TraceOut();
        }

        /// <summary>
        /// Write file
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="trenddata"></param>
        private void WriteFileValue(StreamWriter writer, string trenddata)
        {
            // A CSV row is the quoted enum name and the quoted trend row joined by a semicolon;
            // otherwise the row is written as name=row.
            if (m_CsvMode)
                writer.WriteLine("\"" + VAR.VarTrendData.ToString() + "\";\"" + trenddata + "\"");
            else
                writer.WriteLine(VAR.VarTrendData.ToString() + "=" + trenddata);
        }

        /// <summary>
        /// Response processing method.
        /// </summary>
        /// <param name="iolinksubindex"></param>
        /// <param name="response">Response value</param>
        protected override bool SetCmdData(byte iolinksubindex, byte[] response)
        {
            // Returns true once any response of at least two bytes is decoded, even if writing the
            // log file fails; a shorter or null response changes nothing and returns false.
            bool result = false;
            if ((response != null) && response.Length >= 2)
            {
                CWGenericDataType pdObject = null;
                CWGenericDataType trendDataObject = null;

                // Combines the first two bytes into one word; the switch-output bits are read from
                // response[1], and the distance is this word shifted right by two.
                int pdval = ToolFunctions.MakeWord(response[0], response[1]);

                StringBuilder trendData = new System.Text.StringBuilder();
                // One timestamp is taken per response and formatted with milliseconds in invariant
                // culture, so the marker steps can read it back with ParseExact.
                DateTime now = DateTime.Now;
                int distance = 0;
                float analogvalue = 0;
                int output1 = 0;
                int output2 = 0;

                // Datum/Zeit
                trendData.Append(now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture));

                trendDataObject = GetObject(CVARTRENDDATA);

                pdObject = GetObject(CVAROUTPUT1);

                trendData.Append("|");
                if (pdObject != null)
                {
                    // Output 1 is bit 0 of the second byte. It is written to its variable only
                    // when it differs from the current value; a missing variable leaves output1 at
                    // 0 and logs 0.
                    int outp = ToolFunctions.GetBit(response[1], 0);
                    output1 = outp;
                    trendData.Append(outp.ToString());
                    // Any value other than 1 is stored as 0.
                    if (outp == 1) outp = 1; else outp = 0;
                    if (pdObject.Int != outp)
                        pdObject.Value = outp;
                }
                else
                    trendData.Append("0");

                pdObject = GetObject(CVAROUTPUT2);

                trendData.Append("|");
                if (pdObject != null)
                {
                    // Output 2 is bit 1 of the same byte and is handled the same way as output 1.
                    int outp = ToolFunctions.GetBit(response[1], 1);
                    output2 = outp;
                    trendData.Append(outp.ToString());
                    if (outp == 1) outp = 1; else outp = 0;
                    if (pdObject.Int != outp)
                        pdObject.Value = outp;
                }
                else
                    trendData.Append("0");

                // Drops the two low bits; for example, a pdval of 4005 gives a distance of 1001.
                distance = (pdval >> 2);

                pdObject = GetObject(CVARDISTANCE);

                if ((pdObject != null))
                {
                    // The three error codes are published as distance 0, so the numeric variable
                    // never shows the code itself.
                    if ((distance == (int)VAR.ValueNoEchoOrSNRErrorTransmit)
                        || (distance == (int)VAR.ValueHWErrorTransmit)
                        || (distance == (int)VAR.ValueNoEchoOrSNRError))
                    {
                        pdObject.Value = 0;
                    }
                    else
                        pdObject.Value = distance;
                }
                pdObject = GetObject(CVARMEASUREMENT);

                trendData.Append("|");
                // The measurement variable gets text: a localized error string for each error
                // code, or the distance with an mm suffix. The trend field gets m_NoEchoTrendValue
                // for error codes and the raw distance otherwise.
                switch (distance)
                {
                    case (int)VAR.ValueHWErrorTransmit:
                        if (pdObject != null)
                            pdObject.Value = m_HWErrorStr;
                        trendData.Append(m_NoEchoTrendValue.ToString());
                        break;
                    case (int)VAR.ValueNoEchoOrSNRErrorTransmit:
                        if (pdObject != null)
                            pdObject.Value = m_SNRErrorStr;
                        trendData.Append(m_NoEchoTrendValue.ToString());
                        break;
                    case (int)VAR.ValueNoEchoOrSNRError:
                        if (pdObject != null)
                        {
                            // For the plain no-echo/SNR code, the read-only no-echo setting
                            // decides the text: 0 shows the no-echo string, and any other value
                            // shows the general error string.
                            if (Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarNoEcho).Int == 0)
                                pdObject.Value = m_NoEchoStr;
                            else
                                pdObject.Value = m_ErrorStr;
                        }
                        trendData.Append(m_NoEchoTrendValue.ToString());
                        break;
                    default:
                        if (pdObject != null)
                            pdObject.Value = distance.ToString() + " mm";
                        trendData.Append(distance.ToString());
                        break;
                }

                trendData.Append("|");
                // Computes the analog output from the read-only configuration of analog output 1:
                // its current or voltage range, and whether its direction is inverted.
                if (m_CalculateAnalogValue)
                {
                    float value = 0;
                    int currentvoltage = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarOutputTypeAnalog1).Int;
                    int directionExtern = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarOutputModeAnalog1).Int;
                    string unit = currentvoltage == 0 ? "mA" : "V";

                    float minOutput = 0;
                    float maxOutput = 0;
                    // Type 0 means current (mA) and any other type voltage (V); a non-zero mode
                    // swaps the lower and upper limits, so the output falls as the distance rises.
                    if (currentvoltage == 0)
                    {
                        if (directionExtern == 0)
                        {
                            minOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarLowerOutputCurrent1).Float;
                            maxOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarUpperOutputCurrent1).Float;
                        }
                        else
                        {
                            maxOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarLowerOutputCurrent1).Float;
                            minOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarUpperOutputCurrent1).Float;
                        }
                    }
                    else
                    {
                        if (directionExtern == 0)
                        {
                            minOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarLowerOutputVoltage1).Float;
                            maxOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarUpperOutputVoltage1).Float;
                        }
                        else
                        {
                            maxOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarLowerOutputVoltage1).Float;
                            minOutput = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarUpperOutputVoltage1).Float;
                        }
                    }

                    // On an error code the row gets a replacement value, but analogvalue stays 0
                    // and m_LastValidValue is left unchanged, so the trend comparisons see 0 for
                    // this sample.
                    if ((distance == (int)VAR.ValueNoEchoOrSNRErrorTransmit)
                        || (distance == (int)VAR.ValueHWErrorTransmit)
                        || (distance == (int)VAR.ValueNoEchoOrSNRError)
                        )
                    {
                        // With the no-echo setting at 0 the output goes to its maximum; otherwise
                        // the analog error mode chooses the last valid value (0), the maximum (1),
                        // or the replacement value for current or voltage (anything else).
                        if (Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarNoEcho).Int == 0)
                            value = maxOutput;
                        else
                        {
                            int errhandling = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarErrorModeAnalogOutput1).Int;
                            switch (errhandling)
                            {
                                case 0: // Remain Last Value
                                    value = m_LastValidValue;
                                    break;
                                case 1: // Go to Maximum
                                    value = maxOutput;
                                    break;
                                default: // Go to user specified value
                                    if (currentvoltage == 0)
                                        value = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarErrorReplacementValueCurrentOutput1).Float;
                                    else
                                        value = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarErrorReplacementValueVoltageOutput1).Float;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Linear scaling between the near and far limits, clamped at both ends.
                        // With outputs 4 to 20, limits 100 to 1100 and distance 600, the value is
                        // 4 + 500/1000 * 16 = 12.
                        int minEcho = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarNearLimit1).Int;
                        int maxEcho = Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarFarLimit1).Int;

                        // Formel: Value = minOutput + (distance - minEcho) / (maxEcho - minEcho) * (maxOutput - minOutput)
                        if (distance <= minEcho)
                            value = minOutput;
                        else if (distance >= maxEcho)
                            value = maxOutput;
                        else
                            value = minOutput + ((float)(distance - minEcho) / (float)(maxEcho - minEcho)) * (maxOutput - minOutput);

                        // Only a valid distance updates analogvalue and the value that the
                        // keep-last-value error mode reuses.
                        analogvalue = value;
                        m_LastValidValue = value;
                    }

                    // The display text uses two decimals in the current culture, while the trend
                    // row uses invariant culture, so its decimal separator does not depend on the
                    // user's locale.
                    Bo.GetObject(DATASET.DATASET_RO, (int)VAR.VarAnalogOutputText).String = value.ToString("0.00") + " " + unit;
                    trendData.Append(value.ToString(CultureInfo.InvariantCulture));
                }
                else
                    trendData.Append("0");

                // The trend variable is updated on every response, whether or not logging is
                // active.
                if (trendDataObject != null)
                    trendDataObject.Value = trendData.ToString();

                // Everything that touches the log file and the session state runs under
                // m_LockObject.
                lock (m_LockObject)
                {
                    // store trend
                    if (m_StateObj.Int != 0)
                    {
                        bool store = false;
                        bool checkChange = false;

                        // For the comparisons and the stored baseline, the no-echo/SNR code is
                        // replaced by m_NoEchoTrendValue; the other two error codes stay as they
                        // are.
                        if (distance == (int)VAR.ValueNoEchoOrSNRError)
                            distance = m_NoEchoTrendValue;

                        // Each mode sets store to write this row now. The output, change and limit
                        // modes also set checkChange, which turns on the before/after buffering
                        // below.
                        switch (m_ModeObj.Int)
                        {
                            // Timer-based mode stores every response.
                            case (int)VAR.ValueTrendModeTimerBased:
                                store = true;
                                break;
                            case (int)VAR.ValueTrendModeTimerControlled:
                                // Timer-controlled mode stores the first sample, then one sample
                                // each time more than interval*100 ms has passed; an interval of 5
                                // means more than 500 ms. The timer restarts on each store.
                                if (m_Timer == null)
                                {
                                    store = true;
                                    m_Timer = new PerformanceTime();
                                    m_Timer.SetStart();
                                }
                                else if (m_Timer.TimeElapstMS > (Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogTimeInterval).Int * 100d))
                                {
                                    store = true;
                                    m_Timer.SetStart();
                                }
                                break;
                            case (int)VAR.ValueTrendModeSwitchOutputOutput1Changed:
                                checkChange = true;
                                if (m_LastOutput1.HasValue)
	                            {
                                    // Log-output setting 1 stores on a 1-to-0 edge, 2 on a 0-to-1
                                    // edge and 3 on any change; other settings never store.
                                    switch (Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogOutput1).Int)
                                    {
                                        case 1:
                                            store = ((m_LastOutput1.Value == 1) && (output1 == 0));
                                            break;
                                        case 2:
                                            store = ((m_LastOutput1.Value == 0) && (output1 == 1));
                                            break;
                                        case 3:
                                            store = (m_LastOutput1.Value != output1);
                                            break;
                                    }
	                            }
                                // Output 2 is checked only when output 1 has not already
                                // triggered.
                                if (!store && m_LastOutput2.HasValue)
	                            {
                                    switch (Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogOutput2).Int)
                                    {
                                        case 1:
                                            store = ((m_LastOutput2.Value == 1) && (output2 == 0));
                                            break;
                                        case 2:
                                            store = ((m_LastOutput2.Value == 0) && (output2 == 1));
                                            break;
                                        case 3:
                                            store = (m_LastOutput2.Value != output2);
                                            break;
                                    }
	                            }
                                break;
                            case (int)VAR.ValueTrendModePresentValueChanged:
                                checkChange = true;
                                if (m_LastMeasurementValue.HasValue)
	                            {
                                    // Compares the distance or the truncated analog value against
                                    // the previous sample; tolerance unit 0 uses an absolute
                                    // difference, and any other unit uses a percentage of the
                                    // previous value.
                                    int kind = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogToleranceUnit).Int;
                                    int displayunit =  Bo.GetObject(DATASET.DATASET_RW, VARCHANGEDDISPLAYUNIT).Int;
                                    float a = displayunit == 0 ? (float)distance : (float)(int)analogvalue;
                                    float b = displayunit == 0 ? (float)m_LastMeasurementValue.Value : (float)m_LastAnalogValue.Value;
                                    float sensitivity = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogToleranceValue).Float;
                                    switch (kind)
                                    {
                                        case 0: // Variation of Present Value in Unit
                                            store = (Math.Abs(b - a) > sensitivity);
                                            break;
                                        default: // Variation of Present Value in %
                                            // A zero baseline avoids division by zero, and any
                                            // non-zero new value then counts as a change. For
                                            // example, previous 200 and new 230 give 15%, which is
                                            // stored if the tolerance is below 15.
                                            if (b == 0)
                                                store = (a != 0);
                                            else
                                                store = (Math.Abs(((a - b) / b) * 100f) > sensitivity);
                                            break;
                                    }
	                            }
                                break;
                            case (int)VAR.ValueTrendModePresentValueHasExceeded:
                                {
                                    int dispval = Bo.GetObject(DATASET.DATASET_RW, VAREXCEEDEDDISPLAYUNIT).Int;
                                    float newVal = dispval == 0 ? (float)distance : (float)(int)analogvalue;
                                    float limit = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogLimitValue).Float;
                                    checkChange = true;
                                    if (m_LastMeasurementValue.HasValue)
	                                {
                                        float oldVal = dispval == 0 ? (float)m_LastMeasurementValue.Value : (float)m_LastAnalogValue.Value;
                                        int upordown = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogLimitTrigger).Int;
                                        // Trigger 0 stores when the value crosses the limit in
                                        // either direction compared with the previous sample, e.g.
                                        // limit 500, previous 480, new 520. Any other trigger
                                        // stores every sample above the limit.
                                        if (upordown == 0)
                                        {
                                            if (oldVal < limit)
                                                store = newVal > limit;
                                            else
                                                store = newVal < limit;
                                        }
                                        else
                                            store = newVal > limit;
	                                }
                                    break;
                                }
                            default:
                                break;
                        }

                        // check errors
                        try
                        {
                            // write
                            if (store)
                            {
                                // FileMode.Append creates the file if it does not exist and writes
                                // at its end; the writer is closed before the stream so its buffer
                                // is flushed.
                                using (Stream file = new FileStream(m_FileObj.String, FileMode.Append, FileAccess.Write))
                                {
                                    StreamWriter writer = new StreamWriter(file);
                                    string current = trendData.ToString();

                                    if (checkChange)
                                    {
                                        // With buffered rows, the gap marker is dated 10 ms before
                                        // the oldest buffered row; with none, 10 ms before the
                                        // current row.
                                        if (m_BeforeList.Count > 0)
                                        {
                                            current = m_BeforeList[0];
                                        }
                                        DateTime beforetime = DateTime.MinValue;
                                        string[] istoken = current.Split('|');
                                        try
                                        {
                                            // An unparsable timestamp leaves MinValue, and then no
                                            // marker row is written.
                                            beforetime = DateTime.ParseExact(istoken[0], "yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                                        }
                                        catch
                                        {
                                        }
                                        if (beforetime > DateTime.MinValue)
                                        {
                                            beforetime = beforetime.AddMilliseconds(-10d);
                                            // The marker row has -1 in all four data fields, which
                                            // separates this burst from earlier data in the file.
                                            WriteFileValue(writer, beforetime.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "|-1|-1|-1|-1");
                                        }
                                        foreach (string all in m_BeforeList)
                                        {
                                            WriteFileValue(writer, all);
                                        }
                                    }
                                    // The buffer is emptied after it is flushed, so no row is
                                    // written twice.
                                    m_BeforeList.Clear();

                                    WriteFileValue(writer, trendData.ToString());
                                    m_LastWriteValue = trendData.ToString();

                                    writer.Close();
                                    file.Close();
                                    // A triggered store restarts the after-row count.
                                    m_AfterCount = 0;
                                }
                            }
                            else
                            {
                                // Without a trigger, change modes first write up to log-after rows
                                // following the last write. Once those are used up, the row goes
                                // into the before-buffer and one closing marker is written.
                                bool nextWrite = false;
                                if (checkChange)
                                {
                                    int after = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogAfter).Int;
                                    // After-rows are written only while a written row is pending,
                                    // that is, while m_LastWriteValue is non-empty.
                                    if (after > 0 && m_LastWriteValue != "")
                                    {
                                        if (m_AfterCount < after)
                                        {
                                            using (Stream file = new FileStream(m_FileObj.String, FileMode.Append, FileAccess.Write))
                                            {
                                                StreamWriter writer = new StreamWriter(file);
                                                WriteFileValue(writer, trendData.ToString());
                                                m_LastWriteValue = trendData.ToString();

                                                writer.Close();
                                                file.Close();
                                                m_AfterCount++;
                                                nextWrite = true;
                                            }
                                        }
                                    }
                                    if (!nextWrite)
                                    {
                                        int before = Bo.GetObject(DATASET.DATASET_RW, (int)VAR.VarLogBefore).Int;
                                        if (before > 0)
                                        {
                                            m_BeforeList.Add(trendData.ToString());
                                            // Keeps only the newest log-before rows: with
                                            // log-before 3, adding a fourth row removes the
                                            // oldest.
                                            while (m_BeforeList.Count > before)
                                                m_BeforeList.RemoveAt(0);
                                        }

                                        // Writes the closing marker 10 ms after the last written
                                        // row, then clears m_LastWriteValue, so the marker and the
                                        // after-rows happen only once per burst.
                                        if (m_LastWriteValue != "")
                                        {
                                            DateTime beforetime = DateTime.MinValue;
                                            string[] istoken = m_LastWriteValue.Split('|');
                                            try
                                            {
                                                beforetime = DateTime.ParseExact(istoken[0], "yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                                            }
                                            catch
                                            {
                                            }
                                            if (beforetime > DateTime.MinValue)
                                            {
                                                beforetime = beforetime.AddMilliseconds(10d);
                                                using (Stream file = new FileStream(m_FileObj.String, FileMode.Append, FileAccess.Write))
                                                {
                                                    StreamWriter writer = new StreamWriter(file);
                                                    WriteFileValue(writer, beforetime.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "|-1|-1|-1|-1");

                                                    writer.Close();
                                                    file.Close();
                                                    m_AfterCount++;
                                                }
                                            }
                                            m_LastWriteValue = "";
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any error during file access shows a message and sets log-active to
                            // 0.
                            ToolFunctions.ShowErrorMessage(Bo.DTMModule, VAR.MsgLogWriteError.ToString(), ex.Message);
                            m_StateObj.Value = 0;
                        }

                        // Baselines are updated after every sample while logging is active, even
                        // after a failed write; the analog baseline is truncated to int.
                        m_LastAnalogValue = (int)analogvalue;
                        m_LastMeasurementValue = distance;
                        m_LastOutput1 = output1;
                        m_LastOutput2 = output2;
                    }
                }

                result = true;
            }
            return result;
        }
    }
}
