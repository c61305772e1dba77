/*
 * Draws an echo diagram as a WinForms user control: echo amplitudes from 0 to 100 % appear as
 * vertical bars over distance, with a threshold curve built from ThresholdInfo and up to ten
 * suppression areas drawn as open rectangles. InitializeControl registers observers for the device
 * variables. Their callbacks arrive in IXPObserverCallback.OnUpdate, are passed to the UI thread
 * and are handled by DoOnUpdate, which updates fields, calls SetScale and repaints. SetScale turns
 * size, range and zoom into pixel scales that GetPoint and GetSize use everywhere. Mouse and
 * keyboard handlers select, resize, pan, merge and clear areas, and write the results back through
 * m_VariableWriter.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using SELBERO.BaseUI;

using CWGenericSDKModule;

using SDKTYPELIBLib;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using SELBERO.PF.UCF77.Dtm;

using SELBERO.PF.UCF77.General;


using Drawing = System.Drawing;
using FD = SELBERO.PF.UCF77.Dtm;

namespace SELBERO.PF.UCF77.UI.Controls
{
	/// <summary>
	/// Summary description for ctrlEchoDiagramm.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	#region documentation attributes
	[Category("FSScreenElements")]
	[Description("Displays data in a line chart")]
	#endregion
	public class ctrlEchoDiagramm : System.Windows.Forms.UserControl, IBaseVariableManager2, IXPObserverCallback, IBaseVariable
	{
		#region designer stuff
		#region eC Designer stuff

		/// <summary>
		/// Backs only the AccessType property; the observers registered in InitializeControl pass
		/// their own access types and never read this field.
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.ACCESSTYPE_WRITE;

		#endregion

		#region component designer variables
		#endregion

		#region constructors and destructors

		/// <summary>
		/// Sets up only the designer layout and the paint styles. No observers exist until the host
		/// calls IBaseVariableManager.InitializeControl, so m_DisplayManager, m_VariableWriter and
		/// the suppression area lists stay null until then.
		/// </summary>
		public ctrlEchoDiagramm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// User painting with double buffering and AllPaintingInWmPaint lets OnPaint draw every
			// layer into one buffer. ResizeRedraw repaints after each resize, and Selectable lets
			// the control take focus so it receives the Delete and Shift keys that OnKeyDown
			// handles.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		/// <summary>
		/// Drops the references to the host managers before the base disposal; OnUpdate checks
		/// IsDisposed before it handles a callback.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_ComponentManager = null;
			m_DisplayManager = null;
			m_VariableWriter = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ctrlEchoDiagramm
			// 
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Name = "ctrlEchoDiagramm";
			this.Size = new System.Drawing.Size(341, 122);
			this.ResumeLayout(false);
		}

		#endregion

		#region overriden methods for Variable designer interface

		#endregion

		#endregion

		#region designer generated event handlers
		#endregion

		#region user code

		#region variable declarations
		/// <summary>
		/// Margin in pixels between the control edge and the plot on every side; the plot origin
		/// sits CRAND right of the left edge and CRAND above the bottom edge. DrawCoordinates also
		/// uses the same value, 50, as one of its distance label steps.
		/// </summary>
		const int CRAND = 50;

		/// <summary>
		/// Pen width in pixels for the threshold and area lines. Half of it is the hit tolerance
		/// when an area edge is clicked, and it also raises the bottom resize handles off the
		/// baseline.
		/// </summary>
		private const float CAREALINEWIDTH = 3.0f;

		readonly private Color CCOLORFONT = Color.FromArgb(80, 80, 80);

		/// <summary>
		/// Host objects handed over by InitializeControl; a non-null m_ComponentManager marks the
		/// control as initialised.
		/// </summary>
		IXPComponentManager m_ComponentManager = null;
		IBaseDisplayManager m_DisplayManager = null;
		IBaseVariableWriter m_VariableWriter = null;
		private string m_Scope = "GLOBAL";
		// Rangewerte: max, 
		int m_RangeMax = 500;
		/// <summary>
		/// Observer id for VarRangeMax. m_RangeMax is the largest distance shown and the divisor of
		/// both horizontal scales in SetScale.
		/// </summary>
		int m_RangeMaxId = 0;

		// Variable zur ID: Beamwidth
		int m_BeamWidthId = 0;
		/// <summary>
		/// Ids of the read-only observers for the beam width selector and the three width values;
		/// DoOnUpdate treats each of them exactly like the matching write-access id below.
		/// </summary>
		int m_SmallBeamWidthId = 0;
		int m_MediumBeamWidthId = 0;
		int m_WideBeamWidthId = 0;

		/// <summary>
		/// Write-access observers for the same four variables; their updates land in the same
		/// fields as the read-only ones.
		/// </summary>
		int m_BeamWidthOfflineId = 0;
		int m_SmallBeamWidthOfflineId = 0;
		int m_MediumBeamWidthOfflineId = 0;
		int m_WideBeamWidthOfflineId = 0;


		// 0 - small, 1 - medium, 2 - wide;
		int m_BeamWidth = 0;
		/// <summary>
		/// Width values for the three selector settings. DrawThresholdLine and GetEchoReserve pass
		/// the one chosen by m_BeamWidth to ThresholdInfo.GetThreshold, and any selector value
		/// other than 1 or 2 picks the small width.
		/// </summary>
		int m_SmallBeamWidth = 0;
		int m_MediumBeamWidth = 0;
		int m_WideBeamWidth = 0;

		// array of echo results
		private List<EchoArray> m_EchoArrayList = new List<EchoArray>();

		/// <summary>
		/// this sorted list contains the echo informations distance sorted,
		/// m_EchoInfoCalcList.Key = distance;
		/// m_EchoInfoCalcList.Value = combined EchoInformation;
		/// if there are any pulse arrays there are more Echoinformations vor one distance.
		/// In this case the EchoInfoCalc shows the MaxAmplitude and the MinAmplitude values.
		/// 
		/// </summary>
		private SortedList<int, EchoInfoCalc> m_EchoInfoCalcList = new SortedList<int, EchoInfoCalc>();

		/// <summary>
		/// list of suppressionarea
		/// </summary>
		private List<SuppressionArea> m_SuppressionAreaList = null;

		/// <summary>
		/// list of selected suppressionarea
		/// </summary>
		private List<SuppressionArea> m_SelectedSuppressionAreaList = null;
		

		// selected suppression area changed
		private bool m_SelectedSuppressionAreaXChanged = false;

		// Id lists for get max and colors Info
		private List<List<int>> m_SuppressionAreaIdList = null;
		/// <summary>
		/// Only stored and returned by the UseValidity property; nothing else in the control reads
		/// it.
		/// </summary>
		private bool m_UseValidity = true;

		// List for selection size points of suppression areas
		private List<SizePoint> m_SelectionSizePointList = null;

		// selected size point
		private SizePoint m_SelectedSizePoint = null;
		/// <summary>
		/// Set while a handle drag changes the height of the selected areas; the X flag above does
		/// the same for position or width. OnMouseUp writes back only the values whose flag is set,
		/// then clears the flags.
		/// </summary>
		private bool m_SelectedSuppressionAreaYChanged = false;

		// echo id
		private int m_EchoArrayId = 0;
		/// <summary>
		/// Write-access observer for VarEchoArray. A non-empty value is read as a newline-separated
		/// list of entries and replaces the whole history, while the read-only observer delivers
		/// one entry at a time.
		/// </summary>
		private int m_EchoArrayOfflineId = 0;
		/// <summary>
		/// Last raw echo array string from either observer; an identical value is ignored, so
		/// repeating the same string never adds a second sample.
		/// </summary>
		private string m_LastEchoArray = null;

		// scala of the control
		private float m_ScaleX = 1;
		/// <summary>
		/// Pixels per distance unit at 100% zoom, used for the axes, grid and clip rectangle so
		/// they stay fixed when zooming. m_ScaleX includes the zoom and is used for echoes, areas
		/// and the threshold line.
		/// </summary>
		private float m_ScaleX100 = 1;
		/// <summary>
		/// Pixels per amplitude percent. The plot is always 100 units high, so at the default
		/// height of 122 this is (122 - 100) / 100 = 0.22.
		/// </summary>
		private float m_ScaleY = 1;

		/// <summary>
		/// Localised captions loaded by OnLanguageIdChange. The sample count text keeps a %s
		/// placeholder that DrawEchos replaces with the number of stored echo arrays.
		/// </summary>
		private string m_LabelAmplitude = "";
		private string m_LabelEchoDistance = "";
		private string m_LabelSampleCount = "";

		// selected EchoInfo
		private int m_SelectedEchoIndex = 0;
		/// <summary>
		/// m_SelectedEchoIndex is the position in the distance-sorted m_EchoInfoCalcList that the
		/// user chose or that was kept across updates. This field is the position of the echo that
		/// the latest echo array itself marks as selected, or -1 when it marks none. Both are list
		/// positions, not distances.
		/// </summary>
		private int m_SelectedDistanceEchoIndex = -1;

		// coordinates of the edges
		private int m_OffsetX = 0;
		/// <summary>
		/// Pixel position of the diagram origin: m_OffsetX is the left margin and m_OffsetY the
		/// baseline, and amplitudes grow upward from it.
		/// </summary>
		private int m_OffsetY = 0;
		/// <summary>
		/// Distance covered by the unzoomed grid width, which SetScale derives as the plot width
		/// divided by m_ScaleX100, so it is about m_RangeMax.
		/// </summary>
		private int m_XMax = 0;
		/// <summary>
		/// Pixel width of the whole zoomed range and pixel height of 100% amplitude. m_XMaxPhy
		/// bounds panning and the zoom realignment, and m_YMaxPhy caps the height of a dragged
		/// area.
		/// </summary>
		private int m_XMaxPhy = 0;
		private int m_YMaxPhy = 0;

		// variable echo suppression
		private int m_EchoSuppressionId = 0;
		/// <summary>
		/// Non-zero enables drawing the suppression areas and counting them in GetEchoReserve.
		/// </summary>
		private int m_EchoSuppression = 0;

		// variable EchoDisplayMode
		private int m_EchoDisplayModeId = 0;
		/// <summary>
		/// A value of 0 makes each new echo array replace the previous data. Any other value
		/// accumulates arrays, so each distance can show a min/max spread.
		/// </summary>
		private int m_EchoDisplayMode = 0;

		// threshold info
		private int m_ThresholdInfoId = 0;
		private int m_ThresholdInfoOfflineId = 0;
		/// <summary>
		/// Raw threshold string last applied. An empty string clears m_ThresholdInfo, which turns
		/// off the threshold line and the threshold part of GetEchoReserve.
		/// </summary>
		private string m_ThresholdInfoValue = "";
		private ThresholdInfo m_ThresholdInfo = null;


		/// <summary>
		/// Button held since OnMouseDown and None after OnMouseUp; OnMouseMove resizes with Left
		/// and pans with Right.
		/// </summary>
		private MouseButtons m_MouseDown = MouseButtons.None;
		private Drawing.Point m_MouseDownPosition = new Drawing.Point();
		/// <summary>
		/// Horizontal pan in pixels that GetPoint adds to zoomed x positions. Right-dragging
		/// accepts only values of zero or less, so the view shifts left to reveal larger distances.
		/// </summary>
		private int m_MoveOffset = 0;
		/// <summary>
		/// Pan offset at the moment the button went down. Dragging adds the pointer travel since
		/// then to this value instead of adding up each move.
		/// </summary>
		private int m_MouseDownMoveOffset = 0;

		// selected size point mouse movement
		private Drawing.Point m_SelectedSizeMouseLastPoint = Drawing.Point.Empty;		

		/// <summary>
		/// Plot area used to clip the threshold, the areas and the echoes. Its width is the
		/// unzoomed plot width, so zoomed content beyond it is cut off, and it is one pixel taller
		/// than 100% so the baseline stays visible.
		/// </summary>
		RectangleF m_ClipRectangle;

		// Autosuppression
		private int m_AutoLengthOffsetId = 0;
		private int m_AutoAmplitudeId = 0;
		/// <summary>
		/// Horizontal zoom in percent, 100 to 500 from the SetZoom menu; SetScale stretches the
		/// plotted range by this factor.
		/// </summary>
		private int m_Zoom = 100;

		/// <summary>
		/// True while Shift is down, as recorded by OnKeyDown; a left click on an area edge then
		/// adds to the selection instead of replacing it.
		/// </summary>
		private bool m_ShiftKey = false;
		/// <summary>
		/// Auto-suppression parameters that only CalculateSuppressionAreas uses: the half-width in
		/// distance units around each echo, and the extra amplitude added on top of each area. Host
		/// updates replace them without a repaint.
		/// </summary>
		private int m_AutoLengthOffset = 5;
		private int m_AutoAmplitudeOffset = 5;
		#endregion
		#region private/protected methods


		/// <summary>
		/// Loads the three captions for the current language, falling back to built-in defaults,
		/// then repaints. It reads m_DisplayManager, so it depends on InitializeControl having run.
		/// </summary>
		void IBaseVariableManager2.OnLanguageIdChange(string languageid)
		{
			m_LabelAmplitude = m_DisplayManager.DianavLoc.GetLabel(FD.VAR.LabelAmplitude.ToString(),
				m_DisplayManager.LanguageId, 
				"Amplitude [%]", "GLOBAL");
			m_LabelEchoDistance = m_DisplayManager.DianavLoc.GetLabel(FD.VAR.LabelEchoDistance.ToString(),
				m_DisplayManager.LanguageId, 
				"Echo distance [mm]", "GLOBAL");
			m_LabelSampleCount = m_DisplayManager.DianavLoc.GetLabel(FD.VAR.LabelSampleCount.ToString(),
				m_DisplayManager.LanguageId, 
				"Graphic is based on %s sample(s)", "GLOBAL");
			this.Invalidate();
		} 

		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		/// <summary>
		/// Registers every observed device variable with the component manager. Each registration
		/// takes a fresh id from GetNextId and uses it both as the component key and as the id the
		/// callback reports. DoOnUpdate tells the variables apart only by comparing against the ids
		/// stored here.
		/// </summary>
		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager)
		{
			// Runs only once; later calls with other managers are ignored.
			if (m_ComponentManager == null)
			{
				// save in fields
				m_ComponentManager = componentmanager;
				m_DisplayManager = displaymanager;

				// write access object
				m_VariableWriter = SELBERO.BaseUI.GenericControl.BaseControl.GetVariableWriter(this.Parent);

				// Rangevariablen anmelden
				m_RangeMaxId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				// Every observer is registered in read mode, and DoOnUpdate ignores callbacks in
				// any other mode.
				componentmanager.AddComponent(
					m_RangeMaxId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarRangeMax.ToString(),
					this,
					m_RangeMaxId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));


				// Threshold info anmelden
				m_ThresholdInfoId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_ThresholdInfoId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarThresholdInfo.ToString(),
					this,
					m_ThresholdInfoId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				// A second observer on VarThresholdInfo with write access; DoOnUpdate applies its
				// values only while the display manager's connection state is not
				// CONNECTIONSTATE_OFF.
				m_ThresholdInfoOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_ThresholdInfoOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarThresholdInfo.ToString(),
					this,
					m_ThresholdInfoOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				// Beamwidth anmelden
				m_BeamWidthId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_BeamWidthId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarBeamWidth.ToString(),
					this,
					m_BeamWidthId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_SmallBeamWidthId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_SmallBeamWidthId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarSmallBeamWidth.ToString(),
					this,
					m_SmallBeamWidthId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_MediumBeamWidthId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_MediumBeamWidthId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarMediumBeamWidth.ToString(),
					this,
					m_MediumBeamWidthId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_WideBeamWidthId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_WideBeamWidthId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarWideBeamWidth.ToString(),
					this,
					m_WideBeamWidthId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));


				m_BeamWidthOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_BeamWidthOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarBeamWidth.ToString(),
					this,
					m_BeamWidthOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_SmallBeamWidthOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_SmallBeamWidthOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarSmallBeamWidth.ToString(),
					this,
					m_SmallBeamWidthOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_MediumBeamWidthOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_MediumBeamWidthOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarMediumBeamWidth.ToString(),
					this,
					m_MediumBeamWidthOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
				m_WideBeamWidthOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_WideBeamWidthOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarWideBeamWidth.ToString(),
					this,
					m_WideBeamWidthOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				// EchoDisplay anmelden
				m_EchoDisplayModeId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_EchoDisplayModeId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarEchoDisplayMode.ToString(),
					this,
					m_EchoDisplayModeId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				// Echosuppression anmelden
				m_EchoSuppressionId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_EchoSuppressionId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarEchoSuppression.ToString(),
					this,
					m_EchoSuppressionId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				// create componented for 10 suppression area
				m_SuppressionAreaIdList = new List<List<int>>();
				// Ten areas are created up front and matched by list position to
				// m_SuppressionAreaIdList; both lists must stay in the same order for DoOnUpdate
				// to find the right area.
				m_SuppressionAreaList = new List<SuppressionArea>();
				// Area numbers run from 1 to 10 and are appended to the variable names, so the
				// third area's length is VarSuppressionLength3. OnMouseUp, MenuMergeAreas_Click
				// and OnKeyDown rebuild these names from area.Index.
				for (int i = 1; i <= 10; ++i)
				{
					List<int> currentSuppressionAreaIdList = new List<int>();
					int id = 0;

					// create class instance for suppression area
					m_SuppressionAreaList.Add(new SuppressionArea(i));

					// add  List for Ids to list
					m_SuppressionAreaIdList.Add(currentSuppressionAreaIdList);

					// StartPoint Id
					id =  SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
					componentmanager.AddComponent(
						id.ToString(),
						new CWSingleObserver(
						enumSDKAccessType.ACCESSTYPE_WRITE,
						"VarSuppressionStartPoint" + i.ToString(),
						this,
						id,
						enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
					// Ids are appended in the order start point, amplitude, length; DoOnUpdate
					// relies on positions 0, 1 and 2 meaning exactly these.
					currentSuppressionAreaIdList.Add(id);


					// Amplitude Id
					id =  SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
					componentmanager.AddComponent(
						id.ToString(),
						new CWSingleObserver(
						enumSDKAccessType.ACCESSTYPE_WRITE,
						"VarSuppressionAmplitude" + i.ToString(),
						this,
						id,
						enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
					currentSuppressionAreaIdList.Add(id);


					// Length Id
					id =  SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
					componentmanager.AddComponent(
						id.ToString(),
						new CWSingleObserver(
						enumSDKAccessType.ACCESSTYPE_WRITE,
						"VarSuppressionLength" + i.ToString(),
						this,
						id,
						enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
					currentSuppressionAreaIdList.Add(id);
				}

				// Echoarray anmelden
				m_EchoArrayId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_EchoArrayId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_READONLY,
					FD.VAR.VarEchoArray.ToString(),
					this,
					m_EchoArrayId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				// Echoarray Offline anmelden
				m_EchoArrayOfflineId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_EchoArrayOfflineId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarEchoArray.ToString(),
					this,
					m_EchoArrayOfflineId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));

				m_AutoAmplitudeId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_AutoAmplitudeId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarAutoAmplitudeOffset.ToString(),
					this,
					m_AutoAmplitudeId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));


				m_AutoLengthOffsetId = SELBERO.BaseUI.GenericControl.SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(
					m_AutoLengthOffsetId.ToString(),
					new CWSingleObserver(
					enumSDKAccessType.ACCESSTYPE_WRITE,
					FD.VAR.VarAutoDistanceOffset.ToString(),
					this,
					m_AutoLengthOffsetId,
					enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ));
			}
		}
		/// <summary>
		/// Parses one echo array string and merges its echoes into m_EchoInfoCalcList, keyed by
		/// distance, keeping the user's selection on the same distance where possible. DoOnUpdate
		/// calls it for both echo array observers.
		/// </summary>
		private void AddEchoArrayEntry(string entry)
		{
			lock (m_EchoArrayList)
			{
				EchoArray echoarray = new EchoArray(entry);
				
				// Captured before any reset so that the selection can be found again by distance
				// after the lists change.
				EchoInfo selectedechoinfo = this.SelectedEchoInfo;
				EchoInfo selecteddistanceechoinfo = null;
				// In display mode 0 both collections are replaced by new empty ones, so only this
				// array is shown; in other modes the array is added to the history.
				if (m_EchoDisplayMode == 0)
				{
					m_EchoArrayList = new List <EchoArray>();
					m_EchoInfoCalcList= new SortedList <int,EchoInfoCalc>();
				}

				m_EchoArrayList.Add(echoarray);

				// A SelectedIndex of 255 means the array marks no echo; otherwise the marked
				// echo's distance is kept for m_SelectedDistanceEchoIndex.
				if (echoarray.SelectedIndex != 255)
				{
					selecteddistanceechoinfo =
						echoarray.EchoList[echoarray.SelectedIndex];
				}

				// An echo at a distance that is already present is folded into the existing
				// EchoInfoCalc through AddEchoInfo. This is where accumulated arrays build up the
				// MinAmplitude/MaxAmplitude spread that DrawEchos draws.
				foreach (EchoInfo info in echoarray.EchoList)
				{
					if (!m_EchoInfoCalcList.ContainsKey(info.Distance))
					{
						m_EchoInfoCalcList.Add(
							info.Distance, 
							new EchoInfoCalc(info));
					}
					else
					{
						m_EchoInfoCalcList[info.Distance].AddEchoInfo(info);
					}
				}

				// Both indices are recomputed as positions in the sorted list, because new
				// distances shift the positions. Example: with keys 80, 120 and 200 and a previous
				// selection at distance 120, m_SelectedEchoIndex becomes 1.
				m_SelectedDistanceEchoIndex = -1;
				m_SelectedEchoIndex = -1;
				int i = 0;
				foreach (KeyValuePair<int, EchoInfoCalc> pair in m_EchoInfoCalcList)
				{
					EchoInfoCalc calc = pair.Value;
					if (selectedechoinfo != null &&
						selectedechoinfo.Distance == calc.Distance)
					{
						m_SelectedEchoIndex = i;
					}
					if (selecteddistanceechoinfo != null &&
						selecteddistanceechoinfo.Distance == calc.Distance)
					{
						m_SelectedDistanceEchoIndex = i;
					}
					i++;
				}

				// If the previous selection's distance is gone, the selection falls back to the
				// echo the array marks, or else to the first position. A marked echo at position 0
				// also ends up at 0.
				if (m_SelectedEchoIndex == -1)
				{
					m_SelectedEchoIndex = 
						m_SelectedDistanceEchoIndex > 0 ?
						m_SelectedDistanceEchoIndex :
						0;
				}
			}
		}

		/// <summary>
		/// Builds seven resize handles per selected area from its DrawRectangle. The rectangle's
		/// Location is the bottom-left corner on the baseline, with the height extending upward.
		/// Corners are taken in the order bottom-left, top-left, top-right, bottom-right, and the
		/// two bottom ones are raised by the line width.
		/// </summary>
		private void CalculateSelectionSizePoints()
		{
			m_SelectionSizePointList = new List<SizePoint>();
			if (m_SelectedSuppressionAreaList != null)
			{
				foreach (SuppressionArea area in m_SelectedSuppressionAreaList)
				{
					List<Drawing.Point> linelist = new List<Drawing.Point>();
					Drawing.Point point = area.DrawRectangle.Location;
					linelist.Add(point);
					point.Y -= area.DrawRectangle.Height;
					linelist.Add(point);
					point.X += area.DrawRectangle.Width;
					linelist.Add(point);
					point.Y += area.DrawRectangle.Height;
					linelist.Add(point);
					for (int i = 0; i < linelist.Count; ++i)
					{
						point = linelist[i];
						// Corner handles get West, NorthWest, NorthEast and East, in that order.
						enumSizeDirection direction = enumSizeDirection.West;
						switch (i)
						{
							case 1: direction = enumSizeDirection.NorthWest;break;
							case 2: direction = enumSizeDirection.NorthEast;break;
							case 3: direction = enumSizeDirection.East;break;
						}

						if (i == 0 || i == linelist.Count - 1)
						{
							// vorab wegen scaleX < 1
							point.Y -= (int) CAREALINEWIDTH;
						}
						m_SelectionSizePointList.Add(
							new SizePoint(point, direction));
						// Midpoint handles sit between consecutive corners: the left edge keeps
						// West, the top edge gets North and the right edge gets East. A handle's
						// direction alone decides which sides OnMouseMove changes.
						if (i < linelist.Count - 1)
						{
							point = HitUtil.LineMidpoint(linelist[i], linelist[i+1]);
							switch (i)
							{
								case 1: direction = enumSizeDirection.North;break;
								case 2: direction = enumSizeDirection.East;break;
							}
							m_SelectionSizePointList.Add(
								new SizePoint(point, direction));
						}
					}
				}
			}
		}

		/// <summary>
		/// calculates the drawing areas of suppression areas
		/// </summary>
		private void CalculateDrawingAreas()
		{
			if (m_SuppressionAreaList != null)
			{
				foreach (SuppressionArea sa in m_SuppressionAreaList)
				{
					// Only areas with a positive start, amplitude and length get a rectangle; the
					// others get Rectangle.Empty, which DrawAreas skips. The rectangle starts at
					// the zoomed and panned baseline point of StartPoint, so this must run again
					// after any change of zoom, pan or size.
					if (sa.StartPoint > 0 && sa.Amplitude > 0 && sa.Length > 0)
					{
						sa.DrawRectangle = new Drawing.Rectangle(
							GetPoint(sa.StartPoint, 0), 
							this.GetSize(sa.Length, sa.Amplitude));
					}
					else
					{
						sa.DrawRectangle = Drawing.Rectangle.Empty;
					}
				}
			}
			// The handles always follow the rectangles just computed.
			this.CalculateSelectionSizePoints();
		}

		/// <summary>
		/// Derives all pixel scales from the control size, m_RangeMax and m_Zoom, then rebuilds the
		/// area rectangles and handles. It runs on resize, after zoom changes and after every
		/// variable update that needs a repaint.
		/// </summary>
		private void SetScale()
		{
			m_OffsetX = CRAND;
			m_OffsetY = this.Height - CRAND;

			// Example with the default size of 341 × 122 and a range of 500: m_ScaleX100 = (341 -
			// 100) / 500 = 0.482 pixels per unit.
			m_ScaleX100 = (this.Width - (CRAND * 2)) / (float) m_RangeMax;

			// The zoom widens the virtual width before the margins are taken off. At 200% this
			// gives (682 - 100) / 500 = 1.164, so the full range needs about 582 pixels and the
			// rest is reached by panning.
			m_ScaleX = ((float) this.Width * m_Zoom / 100.0f - (CRAND * 2)) / (float) m_RangeMax;
			m_ScaleY = (this.Height - (CRAND * 2)) / 100.0f;

			m_XMax = (int) ((this.Width - (CRAND * 2)) / m_ScaleX100);

			// Gesamtausdehnung in Pixel
			m_XMaxPhy = (int) (this.m_RangeMax * m_ScaleX);
			// m_YMaxPhy is the full height of 100% in pixels, 22 at the default size. The clip
			// rectangle that follows starts at the top of the plot, CRAND below the top edge.
			m_YMaxPhy = (int) (100 * m_ScaleY);

			// area clip rectangle
			m_ClipRectangle = new RectangleF(
				CRAND, 
				this.Height - (m_ScaleY * 100) - (CRAND),
				this.m_ScaleX100 * this.m_RangeMax,
				m_ScaleY * 100 + 1);

			this.CalculateDrawingAreas();
		}

		/// <summary>
		/// Converts a distance span and an amplitude span to pixels with the zoomed x scale;
		/// fractions are truncated.
		/// </summary>
		private Drawing.Size GetSize(int width, int height)
		{
			return new Drawing.Size((int) (this.m_ScaleX * width),
				(int) (this.m_ScaleY * height));
		}

		/// <summary>
		/// Maps a distance and an amplitude to a client point, with y inverted from the baseline.
		/// usezoom false uses the unzoomed scale for the fixed axes and labels, and usexoffset
		/// false ignores panning. Example at the default size with no pan: (100, 40) gives x = 50 +
		/// 48 = 98 and y = 72 - 8 = 64.
		/// </summary>
		private Drawing.Point GetPoint(int x, int y, 
			bool usezoom = true, bool usexoffset = true)
		{
			if (usezoom)
			{
				return new Drawing.Point(
					m_OffsetX + (usexoffset ? m_MoveOffset : 0) + (int)(m_ScaleX * x),
					m_OffsetY  - (int)(m_ScaleY * y));
			}
			else
			{
				return new Drawing.Point(
					m_OffsetX + (usexoffset ? m_MoveOffset : 0) + (int)(m_ScaleX100 * x),
					m_OffsetY  - (int)(m_ScaleY * y));
			}

		}
		/// <summary>
		/// draws the threshold line
		/// </summary>
		/// <param name="gr">graphics object</param>
		private void DrawThresholdLine(System.Drawing.Graphics gr)
		{
			// Draws the threshold as a polyline. It stays flat at the threshold up to
			// DistanceNear, falls by SlopeNear amplitude units per 1000 distance units, may
			// continue with SlopeFar after DistanceFar, and runs flat at Sensitivity to
			// m_RangeMax.
			if (m_ThresholdInfo != null)
			{
				Color thresholdLineColor = Color.FromArgb(100, 115, 140);
				gr.SetClip(m_ClipRectangle);
				using (Pen pen = new Pen(thresholdLineColor, CAREALINEWIDTH))
				{

					// current threshold width
					int beamwidthvalue = 0;
					switch(m_BeamWidth)
					{
						case 1:
							beamwidthvalue = m_MediumBeamWidth;
							break;
						case 2:
							beamwidthvalue = m_WideBeamWidth;
							break;
						default:
							beamwidthvalue = m_SmallBeamWidth;
							break;
					}

					// returns the current threshold
					int threshold = m_ThresholdInfo.GetThreshold(beamwidthvalue);
					int farNextReserveValue = 0;
					int farEchoReserveValue = 0;
					int distanceFarEcho = 0;
					List <Drawing.Point> pointlist = new List<Drawing.Point>();
					// distance = 0 till distance far
					pointlist.Add(GetPoint(0, threshold));
					// point near
					pointlist.Add(GetPoint(m_ThresholdInfo.DistanceNear, threshold));

					// is near point the same as far point
					distanceFarEcho = m_ThresholdInfo.DistanceNear + (int)((threshold - m_ThresholdInfo.Sensitivity) * 1000f / m_ThresholdInfo.SlopeNear + 0.5f);
					// distanceFarEcho is where the near slope reaches Sensitivity. Example:
					// threshold 80, Sensitivity 20, DistanceNear 50 and SlopeNear 200 give 50 + 60
					// × 1000 / 200 = 350. With DistanceFar 400 the points are (0,80), (50,80),
					// (350,20) and (m_RangeMax,20). Adding 0.5 before the int cast rounds positive
					// values.
					if (distanceFarEcho  < m_ThresholdInfo.DistanceFar)
					{
						// point echo
						pointlist.Add(GetPoint(distanceFarEcho, m_ThresholdInfo.Sensitivity));
						// point noise
						pointlist.Add(GetPoint(m_RangeMax, m_ThresholdInfo.Sensitivity));
					}
					else
					{
						// near
						farNextReserveValue = threshold - (int)((m_ThresholdInfo.DistanceFar - m_ThresholdInfo.DistanceNear) / 1000f * m_ThresholdInfo.SlopeNear + 0.5f);

						// far
						pointlist.Add(GetPoint(m_ThresholdInfo.DistanceFar, farNextReserveValue));

						// Otherwise the near slope is cut at DistanceFar, at the amplitude
						// computed just above, and the far slope takes over from there until it
						// reaches Sensitivity.
						farEchoReserveValue = m_ThresholdInfo.DistanceFar + (int)((farNextReserveValue - m_ThresholdInfo.Sensitivity) * 1000f / m_ThresholdInfo.SlopeFar + 0.5f);
						pointlist.Add(GetPoint(farEchoReserveValue, m_ThresholdInfo.Sensitivity));
						// The final flat segment is added only if Sensitivity is reached inside
						// the range.
						if (farEchoReserveValue < this.m_RangeMax)
						{
							pointlist.Add(GetPoint(this.m_RangeMax, m_ThresholdInfo.Sensitivity));
						}
					}
					gr.DrawLines(pen, pointlist.ToArray());
				}
				gr.ResetClip();
			}
		}
		/// <summary>
		/// draws the suppression areas
		/// </summary>
		/// <param name="gr">graphics device</param>
		private void DrawAreas(System.Drawing.Graphics gr)
		{
			// Draws only while suppression is enabled. Each non-empty area is a polyline up the
			// left edge, across the top and down the right edge, with no line along the baseline.
			// Handles are drawn only while some area is selected.
			if (m_EchoSuppression != 0 && m_SuppressionAreaList != null)
			{
				Color suppressionLineColor = Color.FromArgb(200, 140, 100);

				// clipp
				gr.SetClip(m_ClipRectangle);


				using (Pen pen = 
						   new Pen(suppressionLineColor, CAREALINEWIDTH))
				{
					for(int i = 0; i < m_SuppressionAreaList.Count; ++i)
					{
						SuppressionArea area = m_SuppressionAreaList[i];
						// Areas whose start, amplitude or length is not positive carry
						// Rectangle.Empty and are not drawn.
						if (area.DrawRectangle != Drawing.Rectangle.Empty)
						{
						Drawing.Point point = area.DrawRectangle.Location;
						List<Drawing.Point> pointlist = new List<Drawing.Point>();
						pointlist.Add(point);
						point.Y -= area.DrawRectangle.Height;
						pointlist.Add(point);
						point.X += area.DrawRectangle.Width;
						pointlist.Add(point);
						point.Y += area.DrawRectangle.Height;
						pointlist.Add(point);
						gr.DrawLines(pen, pointlist.ToArray());
						}
					}
				}
				// draw suppressionarea size
				if (m_SelectedSuppressionAreaList != null &&
					m_SelectionSizePointList != null)
				{
					foreach (SizePoint point in m_SelectionSizePointList)
					{
						point.Draw(gr);
					}
				}

				gr.ResetClip();
			}
		}
		/// <summary>
		/// Draws one bar per distinct distance in two passes: first a wide light highlight behind
		/// the bar at position m_SelectedEchoIndex, then every echo on top of it. The sample count
		/// caption comes last.
		/// </summary>
		private void DrawEchos(System.Drawing.Graphics gr)
		{
			lock (m_EchoInfoCalcList)
			{
				if (m_EchoInfoCalcList != null &&
				m_EchoInfoCalcList.Count > 0)
				{
					// clipp
					gr.SetClip(m_ClipRectangle);

					Drawing.Color selectedLineRed = Drawing.Color.Red;
					Drawing.Color selectedLight = Drawing.Color.LightPink;
					Drawing.Color selectedLineBlack = Drawing.Color.Black;
					Drawing.Color echoCurveColor = Drawing.Color.FromArgb(100, 100, 100);
					Drawing.Color selectionLineColor = Drawing.Color.FromArgb(170, 170, 170);
					Drawing.Color markedLineColor = Drawing.Color.FromArgb(70, 70, 70);

					for (int i = 0; i < m_EchoInfoCalcList.Count; ++i)
					{
						EchoInfoCalc info =
							m_EchoInfoCalcList[ m_EchoInfoCalcList.Keys[i]];

						// The highlight pen is the x scale plus 9 pixels wide and reaches 5 pixels
						// above MaxAmplitude; the loop stops at the first match.
						if (m_SelectedEchoIndex == i)
						{
							// draws the selection line
							using (Pen pen = new Pen(Color.FromArgb(220, 220, 220), m_ScaleX - 1 + 10))
							{
								Drawing.Point from = GetPoint(info.Distance, 0);
								Drawing.Point to = GetPoint(info.Distance, info.MaxAmplitude);
								Drawing.Point toTop = new Drawing.Point(to.X, to.Y - 5);
								gr.DrawLine(pen, from, toTop);
							}

							break;
						}
					}
					// Echo pens are one pixel narrower than the truncated x scale. A negative
					// result, as at the default zoom where (int)0.482 - 1 = -1, becomes 0.1.
					float penWidth = (int) m_ScaleX - 1;
					if (penWidth < 0)
					{
						penWidth = 0.1f;
					}
					using (Pen penMaxSelection = new Pen(selectedLineRed, penWidth))
					using (Pen penMinSelection = new Pen(selectedLineBlack, penWidth))
					using (Pen penMaxMarked = new Pen(
							   markedLineColor,
							   penWidth))
					{
						for (int i = 0; i < m_EchoInfoCalcList.Count; ++i)
						{
							EchoInfoCalc info =
								m_EchoInfoCalcList[ m_EchoInfoCalcList.Keys[i]];
							Pen pen;
							// Where accumulated arrays disagree at a distance, a lighter bar up to
							// MaxAmplitude is drawn first. It is pink for the marked echo,
							// mid-gray for unsuppressed echoes and light gray for suppressed ones.
							if (info.MaxAmplitude != info.MinAmplitude)
							{
								Drawing.Color curveColor = selectionLineColor;
								if (i == this.m_SelectedDistanceEchoIndex)
								{
									curveColor = selectedLight;
								}
								else if (info.IsSuppressed == 0)
								{
									curveColor = echoCurveColor;
								}
								using (pen = new Pen(curveColor,
										   penWidth))
								{
									Drawing.Point from = GetPoint(info.Distance, 0);
									Drawing.Point to = GetPoint(info.Distance, info.MaxAmplitude);
									gr.DrawLine(pen, from, to);
								}
							}
							// The bar up to MinAmplitude is drawn over it: red for the marked
							// echo, black when IsSuppressed is 0 and dark gray otherwise. When
							// MaxAmplitude equals MinAmplitude only this bar shows.
							if (i == this.m_SelectedDistanceEchoIndex)
							{
								pen = penMaxSelection;
							}
							else if (info.IsSuppressed == 0)
							{
								pen = penMinSelection;
							}
							else
							{
								pen = penMaxMarked;
							}

							gr.DrawLine(pen, 
								GetPoint(info.Distance, 0), 
								GetPoint(info.Distance, info.MinAmplitude));
						}
					}
					gr.ResetClip();
				}
				// The sample count caption appears in the top-left corner only when more than one
				// echo array is stored, which can happen only outside display mode 0.
				if (m_EchoArrayList != null &&
					m_EchoArrayList.Count > 1)
				{
					using (Font font = new Font(this.Font.FontFamily, 10, FontStyle.Regular))
					using (Brush b = new SolidBrush(CCOLORFONT))
					{
						StringFormat format = new StringFormat();

						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Near;
						gr.DrawString(
							m_LabelSampleCount.Replace("%s", this.m_EchoArrayList.Count.ToString()), 
							font, 
							b, 
							0, 
							0 , 
							format); 
						gr.ResetTransform();
					}
				}
			}
		}
		/// <summary>
		/// Draws the fixed grid and labels. The amplitude axis and grid lines use unzoomed,
		/// unpanned coordinates, while the distance labels follow zoom and panning; the axis titles
		/// and the zoom percentage come last.
		/// </summary>
		private void DrawCoordinates(System.Drawing.Graphics gr)
		{
			using (Pen penLine = new Pen(Color.FromArgb(200, 200, 200), 0.1f))
			using (Brush brush = new SolidBrush(this.CCOLORFONT))
			{
				int i = 0;
				int j = 0;
				Drawing.Point pt ;
				StringFormat format = new StringFormat();

				using (Font font = new Font(this.Font.FontFamily, 7, FontStyle.Regular))
				{
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Center;
					// y axis
					gr.DrawLine(penLine, GetPoint(0, 0, false, false), GetPoint(0, 100, false, false));
					// x axis
					for (int k = 0; k <= 10; ++k)
					{
						// Eleven horizontal lines at 0, 10, ... 100 percent span the unzoomed plot
						// width, each labelled right-aligned 5 pixels left of the axis.
						pt = GetPoint(0, i, false, false);

						// draw y axis line
						gr.DrawLine(penLine, GetPoint(0, i, false, false), GetPoint(m_XMax, i, false, false));

						// draw text
						gr.DrawString((k * 10).ToString(), font, brush, pt.X - 5, pt.Y, format);
						i += 10;
					}
					// clip area
					gr.SetClip(new RectangleF(
						CRAND - 10, 
						this.Height - (m_ScaleY * 100) - (CRAND),
						this.m_ScaleX100 * this.m_RangeMax,
						m_ScaleY * 100 + CRAND));
					// The clip set above starts 10 pixels left of the plot and extends CRAND below
					// the baseline, so the distance labels fit, but labels panned off to the left
					// are cut off.
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Near;

					// Label spacing in distance units: 100 below 200% zoom, 50 from 200% and 25
					// from 350%.
					int steps = 100;
					if (m_Zoom >= 200)
					{
						if (m_Zoom >= 350)
						{
							steps = 25;
						}
						else
						{
							steps = CRAND;
						}
					}

					// Labels run from 0 in steps up to the largest multiple that is not above
					// m_RangeMax; with a range of 450 and a step of 100 the last label is 400.
					for (int k = 0; k <= m_RangeMax / steps; ++k)
					{
						pt = GetPoint(j, 0);
						gr.DrawString((k * steps).ToString(),font, brush, pt.X, pt.Y + 5, format);
						j += steps;
					}
					gr.ResetClip();
				}

				using (Font font = new Font(this.Font.FontFamily, 10, FontStyle.Regular))
				{
					// y label
					pt = GetPoint(0, CRAND, false, false);
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;

					// Rotating first and then appending the translation draws the amplitude
					// caption vertically, centred 30 pixels left of the axis at the 50% level. The
					// transform is reset before the other captions are drawn.
					gr.RotateTransform(-90.0f);
					gr.TranslateTransform(pt.X - 30, pt.Y, MatrixOrder.Append);
					gr.DrawString(m_LabelAmplitude, font, brush, 0, 0, format);
					gr.ResetTransform();

					// x label
					pt = GetPoint(m_RangeMax / 2, 0, false, false);

					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					gr.DrawString(m_LabelEchoDistance, font, brush, pt.X, pt.Y + 30, format);

					// zoom
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Far;
					gr.DrawString(
						m_Zoom.ToString() + "%", 
						font, 
						brush, 
						this.Width - 2, 
						this.Height - 2, 
						format);

				}
			}
		}
		#endregion

		#region mouse support
		/// <summary>
		/// Sets the cursor from the handle under the pointer, then acts on the held button. Left
		/// with a grabbed handle resizes the selected areas in pixels only, and Right pans the
		/// zoomed view. The new values reach the device only in OnMouseUp.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// set mouse cursor of this suppression area
			Cursor cursor = Cursors.Arrow;
			// Handles are tested in list order, and the first one under the pointer sets the
			// cursor.
			foreach (SizePoint point in m_SelectionSizePointList)
			{
				if (point.Contains(e.Location))
				{
					cursor = point.SizeCursor;
					break;
				}
			}
			this.Cursor = cursor;
			switch (m_MouseDown)
			{
				case MouseButtons.Left:
				  // The pointer travel since the last event goes through the grabbed handle's
				  // CalculateMoveOffset, and the last point is then updated, so each event applies
				  // only its own increment to every selected area.
				  if (m_SelectedSizePoint != null)
					{
					Drawing.Point movement = this.m_SelectedSizeMouseLastPoint;
					movement.Offset(-e.X, -e.Y);
					movement = this.m_SelectedSizePoint.CalculateMoveOffset(
						movement);
					this.m_SelectedSizeMouseLastPoint = e.Location;
					// West and NorthWest move the left edge, so X and Width change in opposite
					// directions and the right edge stays where it is. North and the two north
					// corners change Height.
					switch (m_SelectedSizePoint.SizeDirection)
					{
						case enumSizeDirection.North:

							this.m_SelectedSuppressionAreaYChanged = true;

							foreach (SuppressionArea area in m_SelectedSuppressionAreaList)
							{
								area.DrawRectangle.Height += movement.Y;
							}
							break;
						case enumSizeDirection.East:
							this.m_SelectedSuppressionAreaXChanged = true;

							foreach (SuppressionArea area in m_SelectedSuppressionAreaList)
							{
								area.DrawRectangle.Width += movement.X;
							}
							break;
						case enumSizeDirection.West:
							this.m_SelectedSuppressionAreaXChanged = true;

							foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
							{
								area.DrawRectangle.X += movement.X;
								area.DrawRectangle.Width -= movement.X;
							}
							break;
						case enumSizeDirection.NorthEast:
							this.m_SelectedSuppressionAreaYChanged = true;
							this.m_SelectedSuppressionAreaXChanged = true;

							foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
							{
								area.DrawRectangle.Width += movement.X;
								area.DrawRectangle.Height += movement.Y;
							}
							break;
						case enumSizeDirection.NorthWest:
							this.m_SelectedSuppressionAreaYChanged = true;
							this.m_SelectedSuppressionAreaXChanged = true;

							foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
							{
								area.DrawRectangle.X += movement.X;
								area.DrawRectangle.Width -= movement.X;
								area.DrawRectangle.Height += movement.Y;
							}
							break;
					}

					// Clamps each rectangle: the left edge cannot pass m_OffsetX, and the part
					// lost is taken off the width. The height stays between 2 and m_YMaxPhy, and
					// the width is at least 2.
					foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
					{
						if (area.DrawRectangle.X < m_OffsetX)
						{
							area.DrawRectangle.Width += -this.m_OffsetX + area.DrawRectangle.X;
							area.DrawRectangle.X = m_OffsetX;
						}

						if (area.DrawRectangle.Height < 2)
						{
							area.DrawRectangle.Height = 2;
						}
						else if (area.DrawRectangle.Height > this.m_YMaxPhy)
						{
							area.DrawRectangle.Height = m_YMaxPhy;
						}
						if (area.DrawRectangle.Width < 2)
						{
							area.DrawRectangle.Width = 2;
						}
					}

					// new suppressionsize points
					this.CalculateSelectionSizePoints();
					this.Invalidate();
					}
					break;
				case MouseButtons.Right:
					// The pan candidate is the pointer travel plus the offset at mouse down. It is
					// taken only if the zoomed range still reaches past the plot's right edge and
					// the value is zero or less; otherwise the last accepted offset stays. Example
					// at 200%, with 582 pixels for a 241-pixel plot: -200 is taken, but -400 is
					// not, since -400 + 582 = 182 is not above 241.
					if (e.X - m_MouseDownPosition.X + m_MouseDownMoveOffset +
						m_XMaxPhy > (this.Width - (CRAND * 2)))
					{
						// Hauptgraph verschieben
						if (e.X - m_MouseDownPosition.X + m_MouseDownMoveOffset <= 0)
						{
							this.m_MoveOffset = e.X - m_MouseDownPosition.X + m_MouseDownMoveOffset;
							this.CalculateDrawingAreas();
							this.Invalidate();
						}
					}
					break;
			}
		}

		/// <summary>
		/// Converts the dragged rectangles back to device units, writes them and then ends the
		/// drag.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			bool changed = false;

			if (m_SelectedSuppressionAreaXChanged)
			{
				changed = true;
				m_SelectedSuppressionAreaXChanged = false;
				foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
				{
					// Rounds to the nearest unit using the zoomed scale and the current pan.
					// Example at the default size with no pan: X = 148 gives (148 - 50) / 0.482 =
					// 203.3, so StartPoint is 203.
					area.StartPoint = (int)(0.5 + ((float)(area.DrawRectangle.X - m_OffsetX - m_MoveOffset) / m_ScaleX));
					area.Length = (int)(0.5 + ((float) area.DrawRectangle.Width / m_ScaleX));
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, 
						m_DisplayManager.WriteMenuName, 
						"VarSuppressionStartPoint" + area.Index.ToString(), 
						area.StartPoint);
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, 
						m_DisplayManager.WriteMenuName, 
						"VarSuppressionLength" + area.Index.ToString(),
						area.Length);
				}
			}
			if (this.m_SelectedSuppressionAreaYChanged)
			{
				changed = true;
				m_SelectedSuppressionAreaYChanged = false;
				foreach (SuppressionArea area in this.m_SelectedSuppressionAreaList)
				{
					// Amplitude uses the same rounding; a height of 11 pixels at a scale of 0.22
					// gives 50.
					area.Amplitude = (int) (0.5 + ((float) area.DrawRectangle.Height / m_ScaleY));
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE, 
						m_DisplayManager.WriteMenuName, 
						"VarSuppressionAmplitude" + area.Index.ToString(), 
						area.Amplitude);
				}
			}

			if (changed)
			{
				this.Invalidate();
			}

			// The drag state is cleared on every release, including the end of a right-button pan.
			m_MouseDown = MouseButtons.None;
			m_SelectedSizePoint = null;
			m_SelectedSizeMouseLastPoint = Drawing.Point.Empty;
			
		}
		/// <summary>
		/// Records the pan and pointer start for dragging. With Left it then tries, in turn, an
		/// echo bar, a resize handle and an area edge. With Right it offers merging when more than
		/// one area is selected and the pointer is on a handle.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_MouseDownMoveOffset = m_MoveOffset;
			this.m_MouseDownPosition = e.Location;
			this.m_SelectedSizeMouseLastPoint = e.Location;
			// suppressionareasize selection
			m_MouseDown = e.Button;
			switch (e.Button)
			{
				case MouseButtons.Left:
					bool echoselected = false;
					bool selectionupdated = false;
					bool suppressionupdated = false;
					lock (this.m_EchoArrayList)
					{
						// Runs under the m_EchoArrayList lock that AddEchoArrayEntry also takes.
						foreach (KeyValuePair<int, EchoInfoCalc> pair in m_EchoInfoCalcList)
						{
							Drawing.Point point = GetPoint(
								pair.Value.Distance,
								pair.Value.MaxAmplitude);

							// The hit box is 6 pixels wide, centred on the bar at its MaxAmplitude
							// top, and extends down by the echo's Amplitude in pixels plus 6. The
							// first hit in distance order wins.
							Drawing.Rectangle rectangle = new Drawing.Rectangle(
								point.X - 3,
								point.Y - 3,
								6,
								(int) (m_ScaleY * pair.Value.Amplitude) + 6);
							if (rectangle.Contains(e.X, e.Y))
							{
								this.m_SelectedEchoIndex = m_EchoInfoCalcList.IndexOfKey(pair.Key);
								echoselected = true;
								break;
							}
						}
					}
					// Selecting an echo raises SelectedEchoInfoChanged and triggers a repaint, but
					// the handle and area tests still run on the same click.
					if (echoselected)
					{
						OnSelectedEchoInfoChanged
							(new EventArgs());
						suppressionupdated = true;
					}

					if (m_SelectionSizePointList != null)
					{
						foreach (SizePoint point in m_SelectionSizePointList)
						{
							if (point.Contains(e.Location))
							{
								// A copy of the handle is kept, so rebuilding
								// m_SelectionSizePointList during the drag does not change the
								// handle being dragged.
								this.m_SelectedSizePoint = new SizePoint(point.Point, point.SizeDirection);
								selectionupdated = true;
								break;
							}
						}
					}

					// When no handle was hit, the three drawn sides of each area are tested. They
					// are rebuilt from the area's data rather than from DrawRectangle, and the
					// first area with a side within half the line width of the pointer is
					// selected. echoselected is reused here as the area-hit flag.
					if (!selectionupdated)
					{
						echoselected = false;
						for (int i = 0; i < m_SuppressionAreaList.Count; ++i)
						{
							SuppressionArea area = m_SuppressionAreaList[i];
							if (area.StartPoint >= 0 && area.Amplitude > 0 && area.Length > 0)
							{
								List <Drawing.Point> arealist = new List<Drawing.Point> ();

								arealist.Add(this.GetPoint(
									area.StartPoint, 
									0));
								arealist.Add(this.GetPoint(
									area.StartPoint, 
									area.Amplitude));
								arealist.Add(this.GetPoint(
									area.StartPoint + area.Length, 
									area.Amplitude));
								arealist.Add(this.GetPoint(
									area.StartPoint + area.Length, 
									0));

								for (int j = 0; j < arealist.Count - 1; ++j)
								{
									if (HitUtil.PointInLine(
										arealist[j], arealist[j+1],
										e.Location, CAREALINEWIDTH / 2))

									{
										echoselected = true;
										// Without Shift the hit area replaces the selection; with
										// Shift it is appended.
										if (!this.m_ShiftKey)
										{
											this.m_SelectedSuppressionAreaList = new List<SuppressionArea>();
										}
										this.m_SelectedSuppressionAreaList.Add(area);
										break;
									}
								}
							}
							if (echoselected)
							{
								this.CalculateDrawingAreas();
								this.OnSelectedSuppressionAreaChanged(e);
							}
							if (echoselected)
							{
								suppressionupdated = true;
								break;
							}
						}
					}
					if (suppressionupdated)
					{
						this.Invalidate();
					}
					break;
				case MouseButtons.Right:

					if (m_SelectedSuppressionAreaList != null &&
						m_SelectedSuppressionAreaList.Count > 1 &&
						m_SelectionSizePointList != null)
					{
						foreach(SizePoint point in m_SelectionSizePointList)
						{
							if (point.Contains(e.Location))
							{
								// The menu's only item calls MenuMergeAreas_Click, and its caption
								// is localised with a fallback text.
								ContextMenu contextmenu = new ContextMenu();
								MenuItem item = new MenuItem(
									m_DisplayManager.DianavLoc.GetLabel(FD.VAR.PopupMenuMergeAreas.ToString(), 
									m_DisplayManager.LanguageId, 
									"Bereiche zusamenfassen", "GLOBAL"),
									new EventHandler(MenuMergeAreas_Click));
								contextmenu.MenuItems.Add(item);
								contextmenu.Show(this, this.PointToClient(Cursor.Position));
								break;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Merges the selected areas into the one with the smallest StartPoint, which takes the
		/// largest amplitude and stretches to the farthest end. Every other selected area is
		/// cleared by writing -1 to its ButtonClearSuppressionArea variable. Example: (start 100,
		/// length 50, amplitude 30) and (200, 40, 60) become start 100, length 140, amplitude 60.
		/// </summary>
		private void MenuMergeAreas_Click(object sender, EventArgs e)
		{

			int selectedindex = -1;
			int minimumstartpoint = int.MaxValue;
			int length = 0;
			int amplitude = 0;

			List<SuppressionArea> tempsuppressionlist = new List<SuppressionArea>();
			foreach (SuppressionArea area in m_SelectedSuppressionAreaList)
			{
				tempsuppressionlist.Add(area);
				if (area.StartPoint + area.Length > length)
				{
					length = area.StartPoint + area.Length; 
				}
				if (area.Amplitude > amplitude)
				{
					amplitude = area.Amplitude;
				}
				// The comparison is strict, so among areas with equal start points the first one
				// in the selection is kept.
				if (area.StartPoint < minimumstartpoint)
				{
					selectedindex = area.Index;
					minimumstartpoint = area.StartPoint;
				}
			}
			// The selection is replaced by an empty list, so no handles remain.
			m_SelectedSuppressionAreaList = new List<SuppressionArea>();
			
			foreach(SuppressionArea area in tempsuppressionlist)
			{
				// The kept zone takes the merged amplitude and length, the others are cleared.
				if (area.Index == selectedindex)
				{
					area.Amplitude = amplitude;
					area.Length = length - area.StartPoint;
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE,
						m_DisplayManager.WriteMenuName,
						"VarSuppressionAmplitude" + area.Index.ToString(),
						area.Amplitude);
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE,
						m_DisplayManager.WriteMenuName,
						"VarSuppressionLength" + area.Index.ToString(),
						area.Length);
				}
				else
				{
					m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE,
						m_DisplayManager.WriteMenuName,
						"ButtonClearSuppressionArea" + area.Index.ToString(),
                        -1);
				}
			}
			// The kept area's StartPoint is unchanged and is not written; its rectangle is rebuilt
			// from the updated Amplitude and Length.
			this.CalculateDrawingAreas();
			this.OnSelectedSuppressionAreaChanged(new EventArgs());
			// redraw
			this.Invalidate();
		}

		#endregion mouse support

		#region resize and repaint
		/// <summary>
		/// Scales are recomputed before the base raises Resize, so handlers and the repaint that
		/// ResizeRedraw triggers see the new geometry.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			SetScale();
			base.OnResize(e);
		}

		/// <summary>
		/// Layers are painted in the order grid, threshold, areas, echoes, so the echoes lie on
		/// top. An exception while drawing is swallowed and the remaining layers are skipped, but
		/// the one-pixel frame is always drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics;
			try
			{
				DrawCoordinates(g);
				this.DrawThresholdLine(g);
				DrawAreas(g);
				DrawEchos(g);
				g.ResetClip();
			}
			catch
			{
			}

			using (Pen pen = new Pen(Color.Black))
			{
				g.DrawRectangle(pen, new Rectangle(0, 0, this.Width - 1, this.Height -1));
			}
		}
		#endregion
		#region context menu
		#endregion
		#region variable updates

		#region delegates

		/// <summary>
		/// Signature used to pass observer callbacks through BeginInvoke to DoOnUpdate.
		/// </summary>
		private delegate void DoOnUpdateDelegate(int iVariable,
			enumSDKStdAttributeObserver enObserver,
			object newValue);
		private delegate void DoOnLabelUpdateDelegate(int iVariable,
			enumLabelModuleObserverType enObserver,
			object newValue);

		#endregion

		/// <summary>
		/// Runs on the UI thread and applies one variable change by matching iVariable against the
		/// ids from InitializeControl. Most branches set update only when the value really changed.
		/// A set flag triggers SetScale, which also rebuilds the area rectangles, and then a
		/// repaint.
		/// </summary>
		private void DoOnUpdate(int iVariable,
			enumSDKStdAttributeObserver enObserver,
			object newValue)
		{
			bool update = false;
			//---------------------------------------------------------------      
			if (enObserver == enumSDKStdAttributeObserver.STDATTROBSERVER_MODE_READ)
			{
				// RangeMax variable
				if (iVariable == m_RangeMaxId)
				{
					// The range is stored as it is and becomes the divisor of the x scales in
					// SetScale.
					int rangeMax = System.Convert.ToInt32(newValue);
					if (m_RangeMax != rangeMax)
					{
						m_RangeMax = rangeMax;
						update = true;
					}
				}
				else if (iVariable == m_ThresholdInfoId)
				{
					string presetValue = newValue.ToString();
					if (m_ThresholdInfoValue != presetValue)
					{
						m_ThresholdInfoValue = presetValue;
						if (presetValue == "")
						{
							m_ThresholdInfo = null;
						}
						else
						{
							m_ThresholdInfo = new FD.ThresholdInfo(presetValue);
						}
						update = true;
					}
				}
				else if (iVariable == m_ThresholdInfoOfflineId)
				{
					if (m_DisplayManager.ConnectionState != enumSDKConnectionState.CONNECTIONSTATE_OFF)
					{
						string presetValue = newValue.ToString();
						if (m_ThresholdInfoValue != presetValue)
						{
							m_ThresholdInfoValue = presetValue;
							if (presetValue == "")
							{
								m_ThresholdInfo = null;
							}
							else
							{
								m_ThresholdInfo = new FD.ThresholdInfo(presetValue);
							}
							update = true;
						}
					}
				}
				else if (iVariable == m_BeamWidthId ||
					iVariable == m_BeamWidthOfflineId)
				{
					int beamwidth = System.Convert.ToInt32(newValue);
					if (m_BeamWidth != beamwidth)
					{
						m_BeamWidth = beamwidth;
						update = true;
					}
				}
				else if (iVariable == m_SmallBeamWidthId ||
					iVariable == m_SmallBeamWidthOfflineId)
				{
					int beamwidth = System.Convert.ToInt32(newValue);
					if (m_SmallBeamWidth != beamwidth)
					{
						m_SmallBeamWidth = beamwidth;
						update = true;
					}
				}
				else if (iVariable == m_MediumBeamWidthId ||
					iVariable == m_MediumBeamWidthOfflineId)
				{
					int beamwidth = System.Convert.ToInt32(newValue);
					if (m_MediumBeamWidth != beamwidth)
					{
						m_MediumBeamWidth = beamwidth;
						update = true;
					}
				}
				else if (iVariable == m_WideBeamWidthId ||
					iVariable == m_WideBeamWidthOfflineId)
				{
					int beamwidth = System.Convert.ToInt32(newValue);
					if (m_WideBeamWidth != beamwidth)
					{
						m_WideBeamWidth = beamwidth;
						update = true;
					}
				}
				else if (iVariable == m_EchoArrayId)
				{
					// A new online entry either clears the lists, when the string is empty, or is
					// merged by AddEchoArrayEntry. Both events are raised either way, so listeners
					// reread the lists and the selection.
					if (m_LastEchoArray != newValue.ToString())
					{
						m_LastEchoArray = newValue.ToString();
						if (m_LastEchoArray == "")
						{
							m_EchoArrayList.Clear();
							m_EchoInfoCalcList.Clear();
						}
						else
						{
							AddEchoArrayEntry(m_LastEchoArray);
						}
						this.OnEchoArrayListChanged
							(new EventArgs());
						this.OnSelectedEchoInfoChanged
							(new EventArgs());
						update = true;
					}
				}
				else if (iVariable == m_EchoArrayOfflineId)
				{
					if (m_LastEchoArray != newValue.ToString())
					{
						m_LastEchoArray = newValue.ToString();
						if (m_LastEchoArray != "")
						{
							// Offline data is a newline-separated list. The history is cleared,
							// the selection reset to position 0 and every non-empty line added,
							// and a line that fails to parse is skipped by the empty catch. An
							// empty value leaves the lists as they are but still raises both
							// events.
							string[] items = m_LastEchoArray.Split('\n');
							m_EchoArrayList.Clear();
							m_EchoInfoCalcList.Clear();
							m_SelectedEchoIndex = 0;
							foreach (string item in items)
							{
								if (item != "")
								{
									try
									{
										AddEchoArrayEntry(item);
									}
									catch
									{
									}
								}
							}
						}
						this.OnEchoArrayListChanged
							(new EventArgs());
						this.OnSelectedEchoInfoChanged(new EventArgs());
						update = true;
					}
				}
				else if (iVariable == m_AutoAmplitudeId)
				{
					// The auto offsets are stored without setting update, since they affect only
					// CalculateSuppressionAreas.
					m_AutoAmplitudeOffset = Convert.ToInt32(newValue);
				}
				else if (iVariable == m_AutoLengthOffsetId)
				{
					m_AutoLengthOffset = Convert.ToInt32(newValue);
				}
				else if (iVariable == m_EchoSuppressionId)
				{
					// The suppression switch and the display mode always trigger a repaint, even
					// when the value is unchanged.
					m_EchoSuppression = System.Convert.ToInt32(newValue);
					update = true;
				}
				else if (iVariable == m_EchoDisplayModeId)
				{
					m_EchoDisplayMode = System.Convert.ToInt32(newValue);
					update = true;
				}
				else
				{
					// search suppression area ids
					for (int i = 0; i < 10; ++i)
					{
						// Any other id is looked up among the three ids of each of the ten areas,
						// and position j selects start point, amplitude or length.
						List<int> areaid = m_SuppressionAreaIdList[i];
						SuppressionArea area = m_SuppressionAreaList[i];
						for (int j = 0; j < 3; ++j)
						{
							if (areaid[j] == iVariable)
							{
								int val = Convert.ToInt32(newValue);
								switch(j)
								{
									case 0:
										if (area.StartPoint != val)
										{
											area.StartPoint = val;
											update = true;
										}
										break;
									case 1:
										if (area.Amplitude != val)
										{
											area.Amplitude = val;
											update = true;
										}
										break;
									case 2:
										if (area.Length != val)
										{
											area.Length = val;
											update = true;
										}
										break;
								}
								break;
							}
						}
					}
				}
			}
			// SetScale runs before the repaint, so changes to m_RangeMax and to area values show
			// up in the new geometry.
			if (update)
			{
				this.SetScale();
				this.Invalidate();
		}
	}
		/// <summary>
		/// Observer callback, which may come from another thread. Off the UI thread the call is
		/// queued with BeginInvoke and returns at once; otherwise DoOnUpdate runs directly.
		/// </summary>
		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!this.IsDisposed)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new DoOnUpdateDelegate(this.DoOnUpdate), new object[] {iVariable, enObserver, 
															                                       newValue});
				}
				else
				{
					this.DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}

		#endregion

		#region properties

		#region IBaseVariable members
		/// <summary>
		/// The interface members from here to SetValue return fixed values or do nothing, and
		/// ignore what is passed in; the exceptions are AccessType and UseValidity, which store
		/// their value.
		/// </summary>
		[DefaultValue(enumWriteValueMode.WRITEVALUEMODE_DEFAULT)]
		#region documentation attributes
		[Category("Variable"), 
		Description("Specifies the means by which the control writes data when the WriteValue method is called. The default value, WriteValueMode.Default, specifies the mode that the variable manager has been set to. If the method WriteValue is called manualy in a button push event this property should be set to 'ImmediateWriteAndCache'.")]
		#endregion
		// WriteValueMode Eigenschaft und Standardvariable
		public enumWriteValueMode WriteValueMode
		{
			get
			{ 
				return enumWriteValueMode.WRITEVALUEMODE_DEFAULT;
			}
			set
			{
				// leere Implementierung
			}
		}
        
		[DefaultValue(false)]
		#region documentation attributes
		[Category("Variable")]
		[Description("Indicates whether the toBeWritten icon should be showed.")]
		#endregion
		// ShwowToBeWrittenState Eigenschaft und Standardvariable
		public bool ShowToBeWrittenState
		{
			get
			{ 
				return false;
			}
			set
			{
				// leere Implementierung
			}
		}

		//ONCHANGE Implementierung
		event SELBERO.BaseUI.DelegateOnChanged SELBERO.BaseUI.IBaseVariable.OnChanged
		{
			add
			{
				// leere Implementierung
			}
			remove
			{
				// leere Implementierung
			}
		}
        
		// UseHandling Eigenschaft und Standardvariable
		[DefaultValue(true)]
		#region documentation attributes
		[Category("Handling")]
		[Description("Determines whether the status undefined icon should be shown or not.")]
		#endregion
		public bool UseHandling
		{
			get
			{ 
				return true;
			}
			set
			{
				// leere Implementierung
			}
		}

		[DefaultValue(enumHandling.HANDLING_NORMAL)]
		#region documentation attributes
		[Category("Handling")]
		[Description("Determines which handling (like invisible, inactiv, undefined) should be used.")]
		#endregion
		public enumHandling Handling
		{
			get
			{ 
				return enumHandling.HANDLING_NORMAL;
			}
			set
			{
				// Dummy Implementierung
			}
		}
        
		// ValidateVariable -Methode
		#region documentation attributes
		[Category("Variable"),
		Description("Forces the variable to check its validity against the wanted context. The method returns true if the variable is in a valid state and false if a modal dialog is open to request a variable reset/change.")]
		#endregion  
		public bool ValidateVariable()
		{
			return false;
		}

		[DefaultValue("")]
		#region documentation attributes
		[Category("Variable"),
		Description("Specifies the name of the master variable for the VariableManager.")]
		#endregion   
		// VariableName Eigenschaft und Standardvariable
		public string VariableName
		{
			get
			{ 
				return "";
			}
			set
			{
				// Dummy Implementierung
			}
		}
        
		// eC Designer stuff
		#region documentation attributes
		[Category("Variable")]
		[Description("Specifies the usage of the SDK component manager.")]
		#endregion   
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get
			{
				return this.m_SDKAccessType;
			}
			set
			{
				m_SDKAccessType = value;
			}
		}

		#region documentation attributes
		[Category("Handling")]
		[Description("Displays status undefined for the control if no response is received from the device.")]
		#endregion   
		public bool ShowStatus
		{
			get
			{ 
				return false;
			}
			set
			{
				// leere Implementierung
			}
		}

		#region documentation attributes
		[Category("Variable")]
		[Description("Defines how to use the label functionality of the VariableManager.")]
		#endregion   
		public enumSDKLabelUsage LabelUsage
		{
			get
			{ 
				return enumSDKLabelUsage.LABELUSAGE_NO_SDK_TEXT;
			}
			set
			{
				// leere Implementierung
			}
		}

		[DefaultValue(true)]
		#region documentation attributes
		[Category("Variable")]
		[Description("Enables automatically writing on enter, esc and focus leave for user changes.")]
		#endregion   
		public bool AutoWrite
		{
			get
			{ 
				return true;
			}
			set
			{
				// Dummy Implementierung
			}
		}
        
		#region documentation attributes
		[Category("Variable"),
		Description("If the method returns false then it was not called in the right context. If WriteValueMode is not WriteValueMode.Default then return true, expects correct handling of Writelock and to be called for every change. If WriteValueMode is WriteValueMode.Default data is written immediately and cached, so never call this method returns true. The defined scope for method returns true if the data has been written and false if another control which uses the same variable is already writing.")]
		#endregion   
		public bool WriteValue() 
		{
			return true;
		}
		void IBaseVariableManager.Lock()
		{
			// empty Implementation
		}
		void IBaseVariableManager.Unlock()
		{
			// empty Implementation
		}

		#region documentation attributes
		[Category("Variable"),
		Description("UseValidity")]
		#endregion   
		public bool UseValidity
		{
			get
			{
				return m_UseValidity;
			}
			set
			{
				m_UseValidity = value;
			}
		}

		#region documentation attributes
		[Category("Variable"),
		Description("Immediatly discards to be written values in cache (if any) and updates the controls content with incomming values.")]
		#endregion   
		public bool DiscardUnsavedChanges() 
		{
			// empty Implementation
			return false;
		}
        
		#region documentation attributes
		[Category("Variable"),
		Description("If ValidateVariable returns true the result is returned. If false a special value depending on the method will be returned. \n\rnumeric variable: enDummyValue.DUMMY_VAL_1, \n\restring variable: enDummyValue.DUMMY_VAL_2, \n\rpicture variable: enDummyValue.DUMMY_VAL_3.")]
		#endregion   
		public bool GetValue(ref object value)
		{
			// empty Implementation
			return false;
		}
        
		#region documentation attributes
		[Category("Variable"),
		Description("If the method returns false then it was not called in the right context. If WriteValueMode is WriteValueModeDefault data is written immediately and cached, returns true. If WriteValueMode is not WriteValueModeDefault then returns true and value is available via GetValue until WriteValue is executed successfully.")]
		#endregion   
		public bool SetValue(object value)
		{
			// empty Implementation
			return false;
		}

		// user events
		public event EventHandler EchoArrayListChanged;
		/// <summary>
		/// The three On... helpers raise their events synchronously on the calling thread; when
		/// called from DoOnUpdate and the input handlers, that is the UI thread.
		/// </summary>
		protected void OnEchoArrayListChanged(EventArgs e)
		{
			if (EchoArrayListChanged != null)
			{
				EchoArrayListChanged(this, e);
			}
		}
		public event EventHandler SelectedEchoInfoChanged;
		protected void OnSelectedEchoInfoChanged(EventArgs e)
		{
			if (SelectedEchoInfoChanged != null)
			{
				this.SelectedEchoInfoChanged(this, e);
			}
		}
		public event EventHandler SelectedSuppressionAreaChanged;
		protected void OnSelectedSuppressionAreaChanged(EventArgs e)
		{
			if (this.SelectedSuppressionAreaChanged != null)
			{
				SelectedSuppressionAreaChanged(this, e);
			}
		}

		/// <summary>
		/// returns the threshold info
		/// </summary>
		public ThresholdInfo ThresholdInfo
		{
			get
			{
				return m_ThresholdInfo;
			}
		}
		/// <summary>
		/// returns the pulse arrays
		/// </summary>
		[Category("Measurements")]
		public List<EchoArray> EchoArrayList
		{
			get
			{
				return this.m_EchoArrayList;
			}
		}
		[DefaultValue("GLOBAL")]
		#region documentation attributes
		[Category("Variable"),
		Description("Defines the scope used for the message bus communication.")]
		#endregion   
		public string Scope
		{
			get { return m_Scope;}
			set { m_Scope = value;}
		}

		[Category("Measurements")]
		public int SelectedSuppressionAreaIndex
		{
			#region getter
			// Returns the Index of the first selected area, or 0 when nothing is selected.
			get
			{
				int value = 0;
				if (m_SelectedSuppressionAreaList != null && m_SelectedSuppressionAreaList.Count > 0)
				{
					value = m_SelectedSuppressionAreaList[0].Index;
				}
				return value;
			}
			// A value of 0 clears the selection, and 1 up to the area count selects the area at
			// that list position alone. Other values leave the selection unchanged but still
			// rebuild the handles and repaint.
			set
			{
				if (value == 0)
				{
					m_SelectedSuppressionAreaList = null;
				}
				else if (m_SuppressionAreaList != null &&
							value > 0 &&
							value <= m_SuppressionAreaList.Count)
				{
					m_SelectedSuppressionAreaList = new List<SuppressionArea>();
					m_SelectedSuppressionAreaList.Add(
						m_SuppressionAreaList[value - 1]);
				}

				this.CalculateDrawingAreas();
				this.Invalidate();
			}
			#endregion
		}

		/// <summary>
		/// Returns the selected EchoInfoCalc
		/// Dont use the EchoInfoList which is defined in EchoArray because these
		/// Objects has not been clippered. 
		/// Use EchoInfoCalcList of Diagramm(this object)
		/// </summary>
		[Category("Measurements")]
		public EchoInfoCalc SelectedEchoInfo
		{
			// Returns the combined echo at m_SelectedEchoIndex, or null when the index is past the
			// end, as after the lists were cleared.
			get
			{
				EchoInfoCalc info = null;
				lock (m_EchoInfoCalcList)
				{
					if (m_SelectedEchoIndex < m_EchoInfoCalcList.Count)
					{
						info = m_EchoInfoCalcList[
							m_EchoInfoCalcList.Keys[m_SelectedEchoIndex]];
					}
				}
				return info;
			}
		}
		/// <summary>
		/// Returns the slected Echoindex of this EchoArray
		/// </summary>
		[Category("Measurements")]
		public int SelectedEchoInfoIndex
		{
			// A position in m_EchoInfoCalcList, not a distance.
			get
			{
				return this.m_SelectedEchoIndex;
			}
		}

		// gets the echo reserve depending on echo display and threshold information
		public bool GetEchoReserve( EchoInfo echoinfo, out int echoreserve)
		{
			// Computes how far an echo's amplitude lies above the highest suppression level at its
			// distance. That level is the larger of two values: the amplitude of any area covering
			// the distance (ends included, only while suppression is on), and the threshold curve
			// of DrawThresholdLine at that distance. Returns false with a reserve of 0 when the
			// level is 0.
			bool result = false;
			int suppressedamplitude = 0;
			echoreserve = 0;

			// suppressed amplitude calculation
			if (m_EchoSuppression != 0 && m_SuppressionAreaList != null)
			{
				foreach(SuppressionArea sa in m_SuppressionAreaList)
				{
					if (echoinfo.Distance >= sa.StartPoint && 
						echoinfo.Distance <= sa.StartPoint + sa.Length &&
						sa.Amplitude > suppressedamplitude)
					{
						suppressedamplitude = sa.Amplitude;
					}
				}
			}

			if (m_ThresholdInfo != null)
			{
				int threshold = 0;
				// current threshold width
				int beamwidthvalue = 0;
				switch(m_BeamWidth)
				{
					case 1:
						beamwidthvalue = m_MediumBeamWidth;
						break;
					case 2:
						beamwidthvalue = m_WideBeamWidth;
						break;
					default:
						beamwidthvalue = m_SmallBeamWidth;
						break;
				}

				// returns the current threshold
				threshold = m_ThresholdInfo.GetThreshold(beamwidthvalue);
				// Before DistanceNear only the suppression areas count. Example: threshold 80,
				// Sensitivity 20, DistanceNear 50, SlopeNear 200, DistanceFar 400 and an echo at
				// 150 with amplitude 70. The curve reaches Sensitivity at 350, so the level is 80
				// - (int)(100 / 1000 × 200 + 0.5) = 60 and the reserve is 10.
				if (echoinfo.Distance >= m_ThresholdInfo.DistanceNear)
				{
					int thresholdEchoNext = 0;
					int thresholdNextNoise = 0;
					thresholdEchoNext = m_ThresholdInfo.DistanceNear + 
							(int)((threshold - 
							m_ThresholdInfo.Sensitivity) * 
							1000f / m_ThresholdInfo.SlopeNear + 0.5f);
					// When the near slope reaches Sensitivity before DistanceFar, the far slope is
					// never used.
					if (thresholdEchoNext < m_ThresholdInfo.DistanceFar)
					{
						if (echoinfo.Distance < thresholdEchoNext)
						{
							thresholdNextNoise = threshold - 
								(int) ((echoinfo.Distance - m_ThresholdInfo.DistanceNear) / 1000f *
								m_ThresholdInfo.SlopeNear + 0.5f);
						}
						else
						{
							thresholdNextNoise = m_ThresholdInfo.Sensitivity;
						}
					}
					else
					{
						if (echoinfo.Distance < m_ThresholdInfo.DistanceFar)
						{
							thresholdNextNoise = threshold - 
								(int) ((echoinfo.Distance - m_ThresholdInfo.DistanceNear) / 1000f * 
								m_ThresholdInfo.SlopeNear + 0.5f);
						}
						else
						{
							thresholdNextNoise = threshold - 
								(int) ((m_ThresholdInfo.DistanceFar - m_ThresholdInfo.DistanceNear) / 1000f * 
								m_ThresholdInfo.SlopeNear + 0.5f);
							// Beyond DistanceFar the value at DistanceFar continues down the far
							// slope until it reaches Sensitivity, matching the far branch of the
							// drawn line.
							int farNextReserveValue = m_ThresholdInfo.DistanceFar +
								(int) ((thresholdNextNoise -
								m_ThresholdInfo.Sensitivity) * 1000f / 
								m_ThresholdInfo.SlopeFar + 0.5f);
							if (echoinfo.Distance < farNextReserveValue)
							{
								thresholdNextNoise = thresholdNextNoise - 
									(int) ((echoinfo.Distance - m_ThresholdInfo.DistanceFar) / 1000f *
									m_ThresholdInfo.SlopeFar + 0.5f);
							}
							else
							{
								thresholdNextNoise = m_ThresholdInfo.Sensitivity;
							}
						}
					}

					if (thresholdNextNoise > suppressedamplitude)
					{
						suppressedamplitude = thresholdNextNoise;
					}
				}
			}
			// The reserve is negative when the echo lies below the level.
			if (suppressedamplitude > 0)
			{
				echoreserve = echoinfo.Amplitude - suppressedamplitude;
				result = true;
			}

			return result;
		}

		// calculates the suppression areas withe new atuo suppression on data
		public List<SuppressionArea> CalculateSuppressionAreas()
		{
			// Proposes areas around the current echoes without applying them. Each distinct
			// distance gets a window that starts at distance - m_AutoLengthOffset, is 2 ×
			// m_AutoLengthOffset wide and has the MaxAmplitude of that distance. Overlapping
			// windows are then merged, anything beyond ten is folded into the tenth, and
			// m_AutoAmplitudeOffset is added with a cap of 100. Indices here start at 0.
			List<SuppressionArea> result = new List<SuppressionArea>();
			SuppressionArea sa = null;
			int index = 0;
			foreach(KeyValuePair<int, EchoInfoCalc> pair in m_EchoInfoCalcList)
			{
				sa = new SuppressionArea(index++);
				// StartPoint becomes negative for echoes closer than m_AutoLengthOffset and is not
				// clamped.
				sa.StartPoint = pair.Key - m_AutoLengthOffset;
				sa.Length = 2 * m_AutoLengthOffset;
				sa.Amplitude = pair.Value.MaxAmplitude;
				result.Add(sa);
			}
			List<SuppressionArea> temp = result;
			result = new List<SuppressionArea>();
			index = 0;
			foreach(SuppressionArea item in temp)
			{
				sa = null;
				if (result.Count == 0)
				{
					result.Add(new SuppressionArea(index++, item));
				}
				else
				{
					sa = result[result.Count - 1];
					// Windows arrive in ascending distance, so a window starting at or before the
					// previous end extends it. Example with an offset of 5: echoes at 100
					// (amplitude 40) and 108 (55) give [95,105] and [103,113]. These merge into
					// start 95, length 18, amplitude 55, which becomes 60 after the offset.
					if (item.StartPoint <= sa.StartPoint + sa.Length)
					{
						sa.Length = item.StartPoint + item.Length - sa.StartPoint;
						if (item.Amplitude > sa.Amplitude)
						{
							sa.Amplitude = item.Amplitude;
						}
					}
					else
					{
						result.Add(new SuppressionArea(index++, item));
					}
				}
			}
			// The tenth area absorbs all later ones, stretching to the last end and taking their
			// largest amplitude.
			if (result.Count >= 10)
			{
				sa = result[9];
				temp = result;
				result = new List<SuppressionArea>();
				for (int i = 0; i < 10; ++i)
				{
					result.Add(temp[i]);
				}
				for (int i = 10; i < temp.Count; ++i)
				{
					SuppressionArea item = temp[i];
					sa.Length = item.StartPoint + item.Length - sa.StartPoint;
					if (item.Amplitude > sa.Amplitude)
					{
						sa.Amplitude = item.Amplitude;
					}
				}
			}
			// The offset is added after merging, so each final area gets it once.
			foreach (SuppressionArea item in result)
			{
				item.Amplitude += m_AutoAmplitudeOffset;
				if (item.Amplitude > 100)
				{
					item.Amplitude = 100;
				}
			}

			return result;
		}

		// resets the pulse array list
		public void ResetEchoArray()
		{
			// Clears both lists under the same lock that AddEchoArrayEntry uses, and raises the
			// events and repaints only if something was stored.
			bool cleared = false;
			lock(m_EchoArrayList)
			{
				if (m_EchoArrayList.Count > 0)
				{
					m_EchoArrayList.Clear();
					m_EchoInfoCalcList.Clear();
					cleared = true;
				}
			}
			if (cleared)
			{
				OnEchoArrayListChanged(new EventArgs());
				OnSelectedEchoInfoChanged(new EventArgs());
				Invalidate();
			}
		}
		/// <summary>
		/// Shows a zoom menu from 100% to 500% in steps of 100 at the cursor, placed relative to
		/// the given parent, with the current zoom checked.
		/// </summary>
		public void SetZoom(System.Windows.Forms.Control parent)
		{
			System.Windows.Forms.ContextMenu contextmenu 
				= new System.Windows.Forms.ContextMenu();
			for (int i = 100; i <= 500; i += 100)
			{
				MenuItem item = new MenuItem(
					i.ToString() + "%",
					new EventHandler(MenuZoom_Click));
				item.Tag = i;
				if (i == m_Zoom)
				{
					item.Checked = true;
				}
				contextmenu.MenuItems.Add(item);
			}
			contextmenu.Show(
				parent,
				parent.PointToClient(Cursor.Position));
		}
		private void MenuZoom_Click(
			object sender,
			System.EventArgs e)
		{
			System.Windows.Forms.MenuItem menuitem = 
				sender as System.Windows.Forms.MenuItem;
			if (menuitem != null &&
				menuitem.Tag is int)
			{
				// The menu item's Tag carries the zoom percent set in SetZoom.
				m_Zoom = (int) menuitem.Tag;
				this.SetScale();
				// After zooming out, if the right end of the range would end left of the plot's
				// right edge, the pan moves so both line up. The rectangles are then rebuilt
				// again, because SetScale used the old pan.
				if (this.m_XMaxPhy + m_MoveOffset < this.Width - (CRAND * 2))
				{
					m_MoveOffset = (this.Width - (CRAND * 2)) - m_XMaxPhy;
				}
				this.CalculateDrawingAreas();
				this.Invalidate();
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Records Shift for selecting several areas. Delete writes 1 to ButtonClearSuppressionArea
		/// for each selected area and then drops the selection; the key is marked handled even when
		/// nothing is selected.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.m_ShiftKey = e.Shift;
			if (e.KeyData == Keys.Delete)
			{
				if (m_SelectedSuppressionAreaList != null)
				{
					foreach(SuppressionArea area in m_SelectedSuppressionAreaList)
					{
						m_VariableWriter.WriteVariable(enumSDKAccessType.ACCESSTYPE_WRITE,
							m_DisplayManager.WriteMenuName, 
							"ButtonClearSuppressionArea" + area.Index.ToString(),
							1);
					}
					m_SelectedSuppressionAreaList = null;
					this.CalculateDrawingAreas();
					this.OnSelectedSuppressionAreaChanged(new EventArgs());
					// redraw
					this.Invalidate();
				}
				e.Handled = true;

			}
			
			base.OnKeyDown(e);
		}
		/// <summary>
		/// Releasing any key clears the Shift flag, not only releasing Shift.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			this.m_ShiftKey = false;
			base.OnKeyUp (e);
		}

	}





	#endregion
}
