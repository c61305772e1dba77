/*
 * Hosts the echo analysis display: it links its child controls to named device variables, keeps
 * ten suppression-area editors and the echo diagram agreeing on which area is selected, and fills
 * the detail fields for the echo picked in the diagram. Selection flows both ways. Focusing an
 * area editor sets the diagram's 1-based area index, and the diagram's change event highlights and
 * scrolls to the matching editor. Button handlers turn the diagram's echo list, threshold key or
 * computed suppression areas into strings and write them through the base class's WriteVariable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELBERO.BaseUI.GenericControl;
using SELBERO.PF.UCF77.Dtm;
using SELBERO.PF.UCF77.UI.Controls;
using System.Drawing;
using SDKTYPELIBLib;

namespace SELBERO.PF.UCF77.UI.Display {
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ctrlDisplayAnalysis : ctrlDisplayUCF77Base {
        /// <summary>
        /// Holds the ten area editors in order, so list position i belongs to area number i + 1,
        /// which is also the editor's Tag and the suffix of its variable names.
        /// </summary>
        List<ctrlSupressionArea> m_SuppressionAreaList;
              
        /// <summary>
        /// Erzeugt eine neue Instanz.
        /// </summary>
        public ctrlDisplayAnalysis() : base(VAR.MenuSensorAnalysis.ToString(), false, false, ""){
            // Must run first, because every control the following lines configure is created here.
            InitializeComponent();
            this.HelpContextId = "html\\SensorAnalysis.html";

            // The help button gets its variable name here and uses the base class's click handler.
            btHelp.VariableName = VAR.ButtonContextHelp.ToString();
            btHelp.Click += base.btHelp_Click;

            btLoadFile.VariableName = VAR.ButtonEchoLoadFile.ToString();
            btSaveFile.VariableName = VAR.ButtonEchoSaveFile.ToString();

            btSampleStart.VariableName = VAR.ButtonEchoSampleStart.ToString();
            btSampleStop.VariableName = VAR.ButtonEchoSampleStop.ToString();
            lblSampleMode.VariableName = VAR.VarEchoSampleMode.ToString();
            // All three sampling radio buttons share one variable.
            rdSampleSingle.VariableName = VAR.VarEchoSampleMode.ToString();
            rdSample50.VariableName = VAR.VarEchoSampleMode.ToString();
            rdSampleContinous.VariableName = VAR.VarEchoSampleMode.ToString();

            lblDisplay.VariableName = VAR.VarEchoDisplayMode.ToString();
            // Both display-mode radio buttons also share one variable.
            rdDisplay1.VariableName = VAR.VarEchoDisplayMode.ToString();
            rdDisplayAll.VariableName = VAR.VarEchoDisplayMode.ToString();

            ctrlVarEchoSuppression.VariableName = VAR.VarEchoSuppression.ToString();
            
            panelEchoSuppression.VariableName = VAR.PanelEchoSuppression.ToString();
            lblAreaHeadline.VariableName = VAR.LabelManualAdjustment.ToString();
            btClearSuppression.VariableName = VAR.ButtonClearAllSuppressionAreas.ToString();
            btStartAutomaticEchoSuppression.VariableName = VAR.ButtonStartAutomaticEchoSuppression.ToString();
            

            lblDetailedInfor.VariableName = VAR.LabelSelectedEchoInfo.ToString();
            ctrlEchoNumber.VariableName = VAR.VarSelectedEchoIndex.ToString();
            ctrlEchoDistance.VariableName = VAR.VarSelectedEchoDistance.ToString();
            ctrlEchoAmplitude.VariableName = VAR.VarSelectedEchoAmpltude.ToString();
            ctrlEchoSuppressed.VariableName = VAR.VarSelectedEchoSuppressed.ToString();
            ctrlEchoReserve.VariableName = VAR.VarSelectedEchoReserve.ToString();
            ctrlEchoOccurenceFreq.VariableName = VAR.VarSelectedEchoFrequency.ToString();
            
            // The order of these Add calls fixes the index mapping used by ctrl_Enter and
            // ctrlEchoDiagramm_SelectedSuppressionAreaChanged, so it must stay 1 to 10.
            m_SuppressionAreaList = new List<ctrlSupressionArea>();
            m_SuppressionAreaList.Add(ctrlSupressionArea1);
            m_SuppressionAreaList.Add(ctrlSupressionArea2);
            m_SuppressionAreaList.Add(ctrlSupressionArea3);
            m_SuppressionAreaList.Add(ctrlSupressionArea4);
            m_SuppressionAreaList.Add(ctrlSupressionArea5);
            m_SuppressionAreaList.Add(ctrlSupressionArea6);
            m_SuppressionAreaList.Add(ctrlSupressionArea7);
            m_SuppressionAreaList.Add(ctrlSupressionArea8);
            m_SuppressionAreaList.Add(ctrlSupressionArea9);
            m_SuppressionAreaList.Add(ctrlSupressionArea10);

            for (int i=0; i < m_SuppressionAreaList.Count; i++) {
                ctrlSupressionArea ctrl = m_SuppressionAreaList[i];
                ctrl.Tag = i + 1;
                // Builds the per-area names from the 1-based number, e.g. i = 2 gives
                // "VarSuppressionStartPoint3" and "ButtonClearSuppressionArea3".
                ctrl.VariableName = "LabelSuppressionArea" + (i + 1).ToString();
                ctrl.StartPointVariable = "VarSuppressionStartPoint" + (i + 1).ToString();
                ctrl.AmplitudeVariable = "VarSuppressionAmplitude" + (i + 1).ToString();
                ctrl.LengthVariable = "VarSuppressionLength" + (i + 1).ToString();
                ctrl.ButtonDeleteVariable = "ButtonClearSuppressionArea" + (i + 1).ToString();
                ctrl.Enter += ctrl_Enter;
            }

            ctrlEchoDiagramm.SelectedEchoInfoChanged += ctrlEchoDiagramm_SelectedEchoInfoChanged;
            ctrlEchoDiagramm.SelectedSuppressionAreaChanged += ctrlEchoDiagramm_SelectedSuppressionAreaChanged;
            ctrlEchoDiagramm.EchoArrayListChanged += ctrlEchoDiagramm_EchoArrayListChanged;

            btZoom.Click += btZoom_Click;
            btClear.Click += btClear_Click;
            btSampleStart.Click += btSampleStart_Click;
        }

        /// <summary>
        /// Runs when an area editor gets focus. It clears the highlight on every other editor and
        /// passes the editor's 1-based Tag to the diagram. Senders that are not area editors are
        /// ignored.
        /// </summary>
        void ctrl_Enter(object sender, EventArgs e) {
            ctrlSupressionArea ctrl = sender as ctrlSupressionArea;
            if (ctrl != null) {
                foreach (ctrlSupressionArea item in m_SuppressionAreaList) {
                    if (item != sender) {
                        item.SetSelected(false);
                    }
                }
                // Tag was set to i + 1 in the constructor, so the diagram never gets 0 from this
                // path.
                ctrlEchoDiagramm.SelectedSuppressionAreaIndex = (int)ctrl.Tag;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After the base language update, the zoom and clear buttons get tooltips through the
        /// localization lookup for the current language. The literal German texts and "GLOBAL" are
        /// passed as further arguments.
        /// </summary>
        public override void OnLanguageIdChange(string languageid) {
            base.OnLanguageIdChange(languageid);
            this.toolTip.SetToolTip(this.btZoom, this.DisplayManager.DianavLoc.GetLabel(VAR.ButtonZoomEchoDiagram.ToString(), this.DisplayManager.LanguageId, "Diagramm zoomen", "GLOBAL"));
            this.toolTip.SetToolTip(this.btClear, this.DisplayManager.DianavLoc.GetLabel(VAR.ButtonClearEchoDiagram.ToString(), this.DisplayManager.LanguageId, "Echoaufnahme löschen", "GLOBAL"));
        }

        #region logic
        protected override void OnConnectionStatusChange(enumSDKConnectionState newstate) {
            base.OnConnectionStatusChange(newstate);
            // Going online puts the reserve label back to the plain control color, so an earlier
            // green, yellow or red marking is cleared.
            if (newstate == enumSDKConnectionState.STATE_ONLINE) {
                ctrlEchoReserve.LabelBackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Writes only if the base class allows hiding: it writes 1 to the sample-stop variable
        /// before the display goes away. The base result is returned unchanged, and a refusal
        /// writes nothing.
        /// </summary>
        public override bool PrepareSetInvisible() {
            bool allowSetToInvisible = base.PrepareSetInvisible();

            if (allowSetToInvisible) {
                base.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, this.DisplayManager.WriteMenuName, VAR.ButtonEchoSampleStop.ToString(), 1);
            }
            return allowSetToInvisible;
        }
       
        /// <summary>
        /// The echo list is written first, one entry per line, and each line ends with "\n", the
        /// last one too. An empty list writes "". The threshold hashkey follows, or "" when the
        /// diagram has no ThresholdInfo.
        /// </summary>
        private void btSaveFile_Click(object sender, EventArgs e) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string hashkey = "";
            foreach (var item in ctrlEchoDiagramm.EchoArrayList) {
                builder.Append(item.ToString());
                builder.Append("\n");
            }
            base.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, this.DisplayManager.WriteMenuName, VAR.VarEchoArray.ToString(), builder.ToString());
            if (ctrlEchoDiagramm.ThresholdInfo != null) {
                hashkey = ctrlEchoDiagramm.ThresholdInfo.Hashkey;
            }
            base.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, this.DisplayManager.WriteMenuName, VAR.VarThresholdInfo.ToString(), hashkey);
        }

        /// <summary>
        /// Asks the diagram to compute suppression areas and joins them with "\n" between entries
        /// only, e.g. two areas A and B give "A\nB". A null or empty result still writes "".
        /// </summary>
        private void btStartAutomaticEchoSuppression_Click(object sender, EventArgs e)
        {
            List<SuppressionArea> areaList = ctrlEchoDiagramm.CalculateSuppressionAreas();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (areaList != null && areaList.Count > 0) {
                foreach (var item in areaList) {
                    if (builder.Length > 0) {
                        builder.Append("\n");
                    }
                    builder.Append(item.ToString());
                }
            }
            base.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, this.DisplayManager.WriteMenuName, VAR.VarAutomaticEchoSuppressionAreas.ToString(), builder.ToString());
        }

        /// <summary>
        /// Starting a sample run discards the echoes already collected, just as the clear button
        /// does.
        /// </summary>
        void btSampleStart_Click(object sender, EventArgs e) {
            ctrlEchoDiagramm.ResetEchoArray();
        }

        void btClear_Click(object sender, EventArgs e) {
            ctrlEchoDiagramm.ResetEchoArray();
        }

        void btZoom_Click(object sender, EventArgs e) {
            // The button is handed over to the diagram, which handles the zoom itself.
            ctrlEchoDiagramm.SetZoom(btZoom);
        }

        void ctrlEchoDiagramm_EchoArrayListChanged(object sender, EventArgs e) {
            // Save and clear stay enabled only while the diagram holds at least one echo.
            btSaveFile.Enabled = ctrlEchoDiagramm.EchoArrayList.Count > 0;
            btClear.Enabled = ctrlEchoDiagramm.EchoArrayList.Count > 0;
        }

        /// <summary>
        /// All editors are unhighlighted first. Then only index &gt; 0 picks an editor, at list
        /// slot index - 1, so 0 leaves none selected.
        /// </summary>
        void ctrlEchoDiagramm_SelectedSuppressionAreaChanged(object sender, EventArgs e) {
            int index = ctrlEchoDiagramm.SelectedSuppressionAreaIndex;
            foreach (ctrlSupressionArea item in m_SuppressionAreaList) {
                item.SetSelected(false);
            }

            if (index > 0) {
                ctrlSupressionArea currentCtrl = m_SuppressionAreaList[index - 1];
                // Scrolls when the editor's bottom edge is below the visible height plus the
                // scroll offset. E.g. Top 327, Height 109, panel Height 231 and no scroll give 436
                // > 231, so the scroll moves to 205. If the top is above the view instead, it
                // scrolls to the editor's top.
                if (currentCtrl.Top + currentCtrl.Height > panelSuppression.Height + panelSuppression.AutoScrollPosition.Y) {
                    panelSuppression.AutoScrollPosition = new Point(0, currentCtrl.Top + currentCtrl.Height - panelSuppression.Height);
                } else if (currentCtrl.Top + panelSuppression.AutoScrollPosition.Y < 0) {
                    panelSuppression.AutoScrollPosition = new Point(0, currentCtrl.Top);

                }
                currentCtrl.SetSelected(true);
                
            }
        }

        void ctrlEchoDiagramm_SelectedEchoInfoChanged(object sender, EventArgs e) {
            EchoInfoCalc info = ctrlEchoDiagramm.SelectedEchoInfo;
            // With no selected echo, every detail field shows "-/-", the suppressed field gets -1
            // and the reserve color is reset.
            if (info != null) {
                int reserve = 0;
                // The diagram's index is 0-based, and the number shown is 1-based.
                ctrlEchoNumber.SetValue((ctrlEchoDiagramm.SelectedEchoInfoIndex + 1).ToString());
                ctrlEchoOccurenceFreq.SetValue(info.EchoInfoCount.ToString());
                ctrlEchoDistance.SetValue(info.Distance.ToString());
                ctrlEchoAmplitude.SetValue(info.Amplitude.ToString());
                // If the diagram gives no reserve for this echo, the reserve shows "-/-" and the
                // suppressed field gets -1.
                if (ctrlEchoDiagramm.GetEchoReserve(info, out reserve)) {
                    // Positive values get an explicit plus: 5 gives "+5", 0 gives "0", -7 gives
                    // "-7".
                    ctrlEchoReserve.SetValue((reserve > 0 ? "+" : "") + reserve.ToString());
                    // The color depends only on the size of the reserve, whatever its sign: 30 or
                    // -30 gives green, 12 or -12 gives yellow, and 10 or less gives red.
                    if (Math.Abs(reserve) > 25) {
                        ctrlEchoReserve.LabelBackColor = Color.Green;
                    } else if (Math.Abs(reserve) > 10) {
                        ctrlEchoReserve.LabelBackColor = Color.Yellow;
                    } else {
                        ctrlEchoReserve.LabelBackColor = Color.Red;
                    }
                    ctrlEchoSuppressed.SetValue(info.IsSuppressed);
                    // The value left in the field is 0 for a reserve of zero or more and 1 below
                    // zero, e.g. a reserve of -3 gives 1.
                    ctrlEchoSuppressed.SetValue(reserve >= 0 ? 0 : 1);
                } else {
                    ctrlEchoSuppressed.SetValue(-1);
                    ctrlEchoReserve.SetValue("-/-");
                    ctrlEchoReserve.LabelBackColor = SystemColors.Control;
                }
            } else {
                ctrlEchoNumber.SetValue("-/-");
                ctrlEchoOccurenceFreq.SetValue("-/-");
                ctrlEchoDistance.SetValue("-/-");
                ctrlEchoAmplitude.SetValue("-/-");
                ctrlEchoSuppressed.SetValue(-1);
                ctrlEchoReserve.SetValue("-/-");
                ctrlEchoReserve.LabelBackColor = SystemColors.Control;
            }
        }
        #endregion
    }
}
