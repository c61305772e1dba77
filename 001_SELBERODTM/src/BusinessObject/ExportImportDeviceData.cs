/*
 * Writes a device's parameter values to a CSV, Name=Value text or XML file and reads them back
 * into the business object, with or without a file dialog. Export builds its variable list from
 * the business object's parameter list plus extra names. It writes a header with device name, time
 * and an optional raw variable name, then one entry per variable that has a command, then the raw
 * variable's text split into lines. Import reads the header first to check the device name and,
 * where a raw variable is expected, may ask the user to confirm. It then rewinds the file and
 * fills matching variables. A separate overload only collects Name=Value pairs into a hashtable.
 */
using System;
using CWBaseDefinitions;
using CWGenericBase;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using SELBERO.DTM.General;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace SELBERO.DTM.BusinessObject{
	/// <summary>
	/// UseExtension lets the typed export pick the format from the file extension: .txt gives Txt,
	/// .xml gives Xml, and anything else gives Csv.
	/// </summary>
	public enum enumExportType {
		UseExtension = 0,
		Csv	= 1,
		Txt	= 2,
		Xml = 3,
	}

	/// <summary>
	/// Folgende Dateitypen werden unterstützt:
	///     csv, Trennzeichen über CSVSeparator einstellbar (Standard ','),
	///     txt, Name=Wert. dieses format unterstützt keine Blanks vor = oder nach =
	///     xml, Wurzelelement DtmData mit Item-Elementen
	/// </summary>
	[ComVisible(false)]
	public class ExportImportDeviceData : SELBERO.DTM.General.BaseClass{
		#region TypesAndConstants

		/// <summary>
		/// Resource scope under which the three dialog filter labels are looked up.
		/// </summary>
		public const string CLNG_SCOPE = "frmExport";
		public const string CLNG_FILTERCSV = "FilterCsv";			// Label Filter
		public const string CLNG_FILTERTXT = "FilterTxt";			// Label Filter
		public const string CLNG_FILTERXML = "FilterXml";			// Label Filter

		/// <summary>
		/// Header keys used as the first CSV field or as the text key. Import skips lines with
		/// these keys when filling values, while the hashtable overload skips only #TIME# and
		/// #DEVICE#.
		/// </summary>
		private const string CDEVICE = "#DEVICE#";
		private const string CTIME = "#TIME#";
		private const string CRAW = "#RAW#";
		#endregion

		/// <summary>
		/// Supplies the parameter list, values, device name, resources and dialogs. Dispose sets it
		/// to null, and every export and import path dereferences it.
		/// </summary>
		private BaseBo m_Bo;
		/// <summary>
		/// Cleared at the start of each typed export and set when writing the file throws. Import
		/// errors are not stored here.
		/// </summary>
		private Exception m_LastExportException = null;

		/// <summary>
		/// Used both when writing CSV and when building the Csv reader on import, so a file must be
		/// read back with the separator it was written with.
		/// </summary>
		private string m_CSVSeparator = ",";

		//---------------------------------------------
		public ExportImportDeviceData(CWTracer tracer, BaseBo bo) : base(tracer) {
			m_Bo = bo;
		}

		/// <summary>
		/// Basisklasse dispose,  muss abgeleitet werden
		/// </summary>
		protected override Boolean Dispose(Boolean disposing){
			// Both branches set bDisposed to true, so the business object reference is always
			// dropped and true is returned.
			Boolean bDisposed = false;
			if (disposing) {
				try {
					bDisposed = true;
				} catch {}
			} else {
				bDisposed = true;
			}
			if (bDisposed) {
				m_Bo = null;
			}
			return bDisposed;
		}

		/// <summary>
		/// Returns false when the dialog is cancelled. Otherwise the selected filter, not the typed
		/// extension, decides the format: saving "a.xml" with the CSV filter selected writes CSV
		/// content.
		/// </summary>
		public Boolean ExportToFile(
			String rawvariablename = "",
			params String[] addvars
		){
			Boolean success = false;
			using(SaveFileDialog sfd = new SaveFileDialog()) {
				// The filter order CSV, text, XML must stay in step with the FilterIndex switches
				// here and in import, where index 1 means CSV, 2 text and 3 XML.
				sfd.Filter = ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERCSV, "CSV Files", "", false) + "(*.csv)|*.csv|" +
					ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERTXT, "Text Files", "", false) + "(*.txt)|*.txt|" +
					ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERXML, "XML Files", "", false) + "(*.xml)|*.xml";
				// FilterIndex is 1-based, so 1 preselects the CSV entry.
				sfd.FilterIndex = 1;
				sfd.DefaultExt = "csv";
				sfd.OverwritePrompt = true;
				sfd.ValidateNames = true;
				sfd.RestoreDirectory = true;
				success = (sfd.ShowDialog() == DialogResult.OK);
				if (success) {
					enumExportType exporttype = enumExportType.UseExtension;
					switch(sfd.FilterIndex) {
						case 2:
							exporttype = enumExportType.Txt;
							break;
						case 3:
							exporttype = enumExportType.Xml;
							break;
						default:
							exporttype = enumExportType.Csv;
							break;
					}
					success = ExportToFile(sfd.FileName, exporttype, rawvariablename, addvars);
				}
			}
			return success;
		}

		/// <summary>
		/// Returns true when the file was written completely. When writing throws, it returns false
		/// and the exception is kept in LastWriteException. Failures outside the file block are
		/// only traced and also give false.
		/// </summary>
		public Boolean ExportToFile(
			String filename, 
			enumExportType exporttype, 
			String rawvariablename = "",
			params String[] addvars
		){
			Boolean bResult = false;

			try {
				Tracer.TraceIn();
				m_LastExportException = null;
				if (exporttype == enumExportType.UseExtension) {
					// The extension is compared in lower case: "Data.XML" yields ".xml" and
					// becomes Xml, while "Data" without an extension falls through to Csv.
					switch(Path.GetExtension(filename.ToLower())) {
						case ".txt":
							exporttype = enumExportType.Txt;
							break;
						case ".xml":
							exporttype = enumExportType.Xml;
							break;
						default:
							exporttype = enumExportType.Csv;
							break;
					}
				}
				try {
					// FileMode.Create truncates an existing file, so a failed export can leave a
					// partly written file behind.
					using(Stream datastream = new FileStream(filename, FileMode.Create, FileAccess.Write)) {
						// The XML branch writes through its own XmlWriter on the same stream and
						// never uses this writer.
						StreamWriter writer = new StreamWriter(datastream);

						Int32 iIdx;
						ArrayList lstVars = null;
						CWGenericDataType boObject = null;

						// Copies the parameter list. Each extra name is appended only if not
						// already present, so a name given twice is written once.
						lstVars = new ArrayList(m_Bo.ParameterList);
						if (addvars != null) {
							foreach(String var in addvars) {
								if (!lstVars.Contains(var)) {
									lstVars.Add(var);
								}
							}
						}
						switch(exporttype) {
							case enumExportType.Csv:
								// The date format uses "/", which .NET replaces with the current
								// culture's date separator.
								writer.WriteLine("\"" + CDEVICE + "\"" + m_CSVSeparator + "\"" + m_Bo.DTMModule.DtmDeviceName + "\"");
								writer.WriteLine("\"" + CTIME + "\"" + m_CSVSeparator + "\"" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\"");
								// The #RAW# line is written only when a raw variable name is
								// given. Import compares its value against rawvalidatevar.
								if (rawvariablename != "") {
									writer.WriteLine("\"" + CRAW + "\"" + m_CSVSeparator + "\"" + rawvariablename + "\"");
								}

								for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
									// Only variables whose id has a command (GetCmd not null) are
									// written. Other names are skipped without notice.
									Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, (String)lstVars[iIdx]);
									if (m_Bo.GetCmd(iVarId) != null) {
										boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
										String strValue;
										// Floats use the invariant culture, so 3.5 becomes "3.5"
										// rather than "3,5". This keeps it clear of the default
										// ',' separator and matches the invariant parse on import.
										if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
											strValue = boObject.Float.ToString(CultureInfo.InvariantCulture);
										} else {
											strValue = boObject.String;
										}
										// Embedded quotes are doubled in CSV style: a value a"b is
										// written as "a""b".
										writer.WriteLine("\"" + (String)lstVars[iIdx] + "\"" + m_CSVSeparator + "\"" + strValue.Replace("\"", "\"\"") + "\"");
									}
								}
								// The raw variable is written last and only if it is a string.
								// Each non-empty '\n' segment gets its own line under the same
								// name, so "A\nB\n" produces two lines.
								if (rawvariablename != "") {
									Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename);
									if (m_Bo.GetCmd(iVarId) != null) {
										boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
										if (boObject.DataType == DATATYPES.CW_DATATYPE_STRING) {
											String[] values = boObject.String.Split(new Char[] { '\n' });
											foreach(String value in values) {
												if (value != "") {
													writer.WriteLine("\"" + rawvariablename + "\"" + m_CSVSeparator + "\"" + value.Replace("\"", "\"\"") + "\"");
												}
											}
										}
									}
								}
								break;
							// The text format writes Name=Value without quoting or escaping.
							case enumExportType.Txt:
								writer.WriteLine(CDEVICE + "=" + m_Bo.DTMModule.DtmDeviceName);
								writer.WriteLine(CTIME + "=" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
								if (rawvariablename != "") {
									writer.WriteLine(CRAW + "=" + rawvariablename);
								}

								for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
									Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, (String)lstVars[iIdx]);
									if (m_Bo.GetCmd(iVarId) != null) {
										boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
										String strValue;
										if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
											strValue = boObject.Float.ToString(CultureInfo.InvariantCulture);
										} else {
											strValue = boObject.String;
										}
										writer.WriteLine((String)lstVars[iIdx] + "=" + strValue);
									}
								}
								if (rawvariablename != "") {
									Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename);
									if (m_Bo.GetCmd(iVarId) != null) {
										boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
										if (boObject.DataType == DATATYPES.CW_DATATYPE_STRING) {
											String[] values = boObject.String.Split(new Char[] { '\n' });
											foreach(String value in values) {
												if (value != "") {
													writer.WriteLine(rawvariablename + "=" + value);
												}
											}
										}
									}
								}
								break;
							// The XML layout is a DtmData root with device, date and optional raw
							// attributes. Each Item element carries name, resource label, an
							// optional unit and the value as text.
							case enumExportType.Xml:
								XmlWriterSettings xmlcfg = new XmlWriterSettings();
								xmlcfg.Indent = true;
								// The XmlWriter writes directly to datastream.
								using(XmlWriter w = XmlWriter.Create(datastream, xmlcfg)) {
									w.WriteStartDocument();
									w.WriteStartElement("DtmData");
									w.WriteAttributeString("device", m_Bo.DTMModule.DtmDeviceName);
									w.WriteAttributeString("date", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
									if (rawvariablename != "") {
										w.WriteAttributeString("raw", rawvariablename);
									}

									for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
										Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, (String)lstVars[iIdx]);
										if (m_Bo.GetCmd(iVarId) != null) {
											boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
											w.WriteStartElement("Item");
											// The name attribute comes from the object's Name. XML
											// import matches this attribute against the variable
											// list.
											w.WriteAttributeString("name", boObject.Name);
											w.WriteAttributeString("label", m_Bo.DTMModule.Resource.GetResourceLabel(boObject.Name));
											if (!String.IsNullOrEmpty(boObject.Unit)) {
												w.WriteAttributeString("unit", boObject.Unit);
											}
											
											String strValue;
											if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
												strValue = boObject.Float.ToString(CultureInfo.InvariantCulture);
											} else {
												strValue = boObject.String;
											}
											w.WriteString(strValue);
											w.WriteEndElement();
										}
									}
									if (rawvariablename != "") {
										Int32 iVarId = m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename);
										if (m_Bo.GetCmd(iVarId) != null) {
											boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, iVarId);
											if (boObject.DataType == DATATYPES.CW_DATATYPE_STRING) {
												String[] values = boObject.String.Split(new Char[] { '\n' });
												// The label is looked up once and reused for every
												// raw segment.
												String label = m_Bo.DTMModule.Resource.GetResourceLabel(boObject.Name); ;
												foreach(String value in values) {
													if (value != "") {
														w.WriteStartElement("Item");
														w.WriteAttributeString("name", rawvariablename);
														w.WriteAttributeString("label", label);
														w.WriteString(value);
														w.WriteEndElement();
													}
												}
											}
										}
									}
									w.WriteEndElement();
									w.WriteEndDocument();
								}
						break;
						}
						writer.Close();
						datastream.Close();
					}
					// Reached only if nothing in the file block threw.
					bResult	= true;
				} catch(Exception ex) {
					m_LastExportException = ex;
					bResult	= false;
				}
				Tracer.TraceOut();
			} catch(Exception Ex) {
				Tracer.Exception(TRACE_MODULE.CW_TRACE_GENBASE, Ex);
			}
			return (bResult);
		}

		/// <summary>
		/// Returns false when the dialog is cancelled. The selected filter index picks the parser:
		/// 1 for CSV, 2 for text, 3 for XML.
		/// </summary>
		public Boolean ImportFromFile(
			String rawvariablename = "",
			String rawvalidatevar = "",
			String msgrawvariablemissing = "",
			params String[] addvars
		){
			Boolean success = false;
			using(OpenFileDialog ofd = new OpenFileDialog()) {
				ofd.Filter = ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERCSV, "CSV Files", "", false) + "(*.csv)|*.csv|" +
					ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERTXT, "Text Files", "", false) + "(*.txt)|*.txt|" +
					ToolFunctions.GetLabel(m_Bo.DTMModule.Resource, CLNG_SCOPE, CLNG_FILTERXML, "XML Files", "", false) + "(*.xml)|*.xml";
				ofd.FilterIndex = 1;
				ofd.DefaultExt = "csv";
				ofd.ValidateNames = true;
				ofd.RestoreDirectory = true;
				success = (ofd.ShowDialog() == DialogResult.OK);
				if (success) {
					success = ImportFromFile(ofd.FileName, ofd.FilterIndex, rawvariablename, rawvalidatevar, msgrawvariablemissing, addvars);
				}
			}
			return success;
		}

		/// <summary>
		/// Uses filter index 0, which reads the file as Name=Value text with no header check and
		/// passes true as FillBoValue's second argument.
		/// </summary>
		internal Boolean ImportFromFile(
			String filename, 
			String rawvariablename = "",
			String rawvalidatevar = "",
			String msgrawvariablemissing = "",
			params String[] addvars
		){
			return ImportFromFile(filename, 0, rawvariablename, rawvalidatevar, msgrawvariablemissing, addvars);
		}

		/// <summary>
		/// Returns false only when reading or parsing throws, after showing MsgDataFileLoadError
		/// with the exception text. A rejected header or a declined confirmation still returns
		/// true, with nothing filled.
		/// </summary>
		private Boolean ImportFromFile(
			String filename, 
			Int32 filterindex, 
			String rawvariablename = "",
			String rawvalidatevar = "",
			String msgrawvariablemissing = "",
			params String[] addvars
		){
			Boolean bResult = false;
			try {
				Tracer.TraceIn();

				String strHelp;
				Int32 iIdx;
				ArrayList lstVars = null;
				CWGenericDataType boObject = null;
				String strDevicename = "";
				String strRaw = "";
				Boolean bOk = false;
				StringBuilder strRawContent = new StringBuilder();

				try {
					bResult = File.Exists(filename);
					if (bResult) {
						String strLine;
						String strVarname;

						bResult = false;
						// Builds the same variable list as export, so an import accepts exactly
						// the names an export with the same arguments would write.
						lstVars = new ArrayList(m_Bo.ParameterList);
						if (addvars != null) {
							foreach(String var in addvars) {
								if (!lstVars.Contains(var)) {
									lstVars.Add(var);
								}
							}
						}
						using(StreamReader sr = new StreamReader(filename)) {
							switch(filterindex) {
								case 1:
									// Scans at most the first three records for #DEVICE# and
									// #RAW#. A null record ends the scan early. Export writes
									// DEVICE, TIME and RAW first, so the whole header falls inside
									// this window.
									Csv csv = new Csv(sr, m_CSVSeparator);
									Int32 i = 0;
									do {
										String[] strFields = csv.Read();
										if (strFields != null) {
											i++;
											if (strFields.Length >= 2 && strFields[0] == CDEVICE) {
												strDevicename = strFields[1];
											} else if (strFields.Length >= 2 && strFields[0] == CRAW) {
												strRaw = strFields[1];
											}
										} else {
											break;
										}
									} while (i < 3);

									// Header rules: a missing device name or one different from
									// the module's is reported and stops the import. If a raw
									// variable and a message are given and the header's raw name
									// differs from rawvalidatevar, the user gets a Yes/No prompt
									// that defaults to No. With an empty message there is no
									// prompt.
									if (strDevicename == "") {
										bOk = false;
										m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename not found");
									} else if (strDevicename != m_Bo.DTMModule.DtmDeviceName) {
										bOk = false;
										m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename " + strDevicename + " invalid");
									} else if (rawvariablename != "" && msgrawvariablemissing != "" && strRaw != rawvalidatevar) {
										bOk = m_Bo.DTMModule.Dialog.FdtMessageBox(msgrawvariablemissing, MSGBOXTYPE.CW_MSG_CONFIRM, MSGBOXBTNGROUP.CW_MSG_GROUP_YESNO, MSGBOXBTN.CW_MSG_NO) == MSGBOXBTN.CW_MSG_YES;
									} else {
										bOk = true;
									}
									if (bOk) {
										// Rewinds for the second pass. DiscardBufferedData is
										// needed because the reader would otherwise return text it
										// buffered during the header pass.
										sr.BaseStream.Position = 0;
										sr.DiscardBufferedData();
										csv = new Csv(sr, m_CSVSeparator);
										while(true) {
											String[] strFields = csv.Read();
											if (strFields == null) {
												break;
											}
											// Records with fewer than two fields and the three
											// header keys never reach the value matching.
											if (strFields.Length >= 2 &&
												strFields[0] != CTIME &&
												strFields[0] != CDEVICE &&
												strFields[0] != CRAW
											) {
												// Lines named rawvariablename or rawvalidatevar are
												// collected with '\n' into the raw buffer and are
												// never assigned individually.
												if (rawvariablename == strFields[0] || rawvalidatevar == strFields[0]) {
													strRawContent.Append(strFields[1]);
													strRawContent.Append('\n');
													continue;
												}
												// The first list entry equal to the field name is
												// used, and its object is looked up by id.
												for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
													strVarname = (String)lstVars[iIdx];
													if (strVarname == strFields[0]) {
														boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, strVarname));
														Object value = strFields[1];
														// A float field that fails the invariant parse, such
														// as "abc", leaves that variable unchanged and moves
														// on to the next record.
														if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
															try {
																value = Convert.ToSingle(strFields[1], CultureInfo.InvariantCulture);
															} catch {
																value = null;
															}
														}
														if (value == null) {
															break;
														}
														m_Bo.FillBoValue(boObject, false, value);
														break;
													}
												}
											}
										};
										// The raw variable receives the collected text, which is
										// an empty string when the file held no raw lines.
										if (rawvariablename != "") {
											m_Bo.FillBoValue(m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename)), false, strRawContent.ToString());
										}
									}
								break;
								// Index 0 bypasses the header check entirely and goes straight to
								// the value pass.
								case 0:				// Filterung ist nicht erwünscht
								case 2:
									if (filterindex == 0) {
										bOk = true;
									} else {
										i = 0;
										// ReadLine runs before the count test, so a fourth line is
										// consumed. This is harmless because the stream is rewound
										// afterwards.
										while ((strLine = sr.ReadLine()) != null && i < 3) {
											strHelp = strLine;
											i++;
											// The text before "=" becomes the key, and strHelp
											// keeps the remainder, which is used as the value.
											strVarname = ToolFunctions.NextString(ref strHelp, "=");
											switch(strVarname) {
												case CDEVICE:
													strDevicename = strHelp;
													break;
												case CRAW:
													strRaw = strHelp;
													break;
											}
										} 
										if (strDevicename == "") {
											bOk = false;
											m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename not found");
										} else if (strDevicename != m_Bo.DTMModule.DtmDeviceName) {
											bOk = false;
											m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename " + strDevicename + " invalid");
										} else if (rawvariablename != "" && msgrawvariablemissing != "" && strRaw != rawvalidatevar) {
											bOk = m_Bo.DTMModule.Dialog.FdtMessageBox(msgrawvariablemissing, MSGBOXTYPE.CW_MSG_CONFIRM, MSGBOXBTNGROUP.CW_MSG_GROUP_YESNO, MSGBOXBTN.CW_MSG_NO) == MSGBOXBTN.CW_MSG_YES;
										} else {
											bOk = true;
										}
									}
									if (bOk) {
										sr.BaseStream.Position = 0;
										sr.DiscardBufferedData();
										while ((strLine = sr.ReadLine()) != null) {
											strHelp = strLine;
											strVarname = ToolFunctions.NextString(ref strHelp, "=");
											if (strVarname != CTIME && strVarname != CDEVICE && strVarname != CRAW) {
												if (rawvariablename == strVarname || rawvalidatevar == strVarname) {
													strRawContent.Append(strHelp);
													strRawContent.Append('\n');
													continue;
												}
												for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
													String strListVar = (String)lstVars[iIdx];
													if (strListVar == strVarname) {
														boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, strListVar));
														Object value = strHelp;
														if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
															try {
																value = Convert.ToSingle(strHelp, CultureInfo.InvariantCulture);
															} catch {
																value = null;
															}
														}
														if (value == null) {
															break;
														}
														// True only on the filename-only path with filter
														// index 0, and the same flag is passed for the raw
														// variable below.
														m_Bo.FillBoValue(boObject, filterindex == 0, value);
														break;
													}
												}
											}
										}
										if (rawvariablename != "") {
											m_Bo.FillBoValue(m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename)), filterindex == 0, strRawContent.ToString());
										}
									}
								break;
								case 3:
									{
										XmlDocument doc = new XmlDocument();
										// With no resolver, loading fetches no external DTDs or
										// entities.
										doc.XmlResolver = null;
										XmlElement xeRoot;
										strRaw = "";
										strDevicename = "";
										doc.Load(sr);
										// "//DtmData" matches the first DtmData element anywhere
										// in the document, not only at the root.
										xeRoot = doc.SelectSingleNode("//DtmData") as XmlElement;
										if (xeRoot != null) {
											if (xeRoot.HasAttribute("device")) {
												strDevicename = xeRoot.GetAttribute("device");
											}
											if (xeRoot.HasAttribute("raw")) {
												strRaw = xeRoot.GetAttribute("raw");
											}

											if (strDevicename == "") {
												bOk = false;
												m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename not found");
											} else if (strDevicename != m_Bo.DTMModule.DtmDeviceName) {
												bOk = false;
												m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Devicename " + strDevicename + " invalid");
											} else if (rawvariablename != "" && msgrawvariablemissing != "" && strRaw != rawvalidatevar) {
												bOk = m_Bo.DTMModule.Dialog.FdtMessageBox(msgrawvariablemissing, MSGBOXTYPE.CW_MSG_CONFIRM, MSGBOXBTNGROUP.CW_MSG_GROUP_YESNO, MSGBOXBTN.CW_MSG_NO) == MSGBOXBTN.CW_MSG_YES;
											} else {
												bOk = true;
											}
										} else {
											bOk = false;
											m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|Rootelement DtmData not found");
										}
										if (bOk) {
											// Items without a name attribute are skipped. An
											// Item's value is its InnerText.
											XmlNodeList xnl = doc.SelectNodes("//DtmData/Item");
											if (xnl != null) {
												foreach (XmlElement xe in xnl) {
													if (xe.HasAttribute("name")) {
														strHelp = xe.GetAttribute("name");
														if (rawvariablename == strHelp || rawvalidatevar == strHelp) {
															strRawContent.Append(xe.InnerText);
															strRawContent.Append('\n');
															continue;
														}
														for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
															strVarname = (String)lstVars[iIdx];
															if (strVarname == strHelp) {
																boObject = m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, strVarname));
																Object value = xe.InnerText;
																if (boObject.DataType == DATATYPES.CW_DATATYPE_FLOAT) {
																	try {
																		value = Convert.ToSingle(xe.InnerText, CultureInfo.InvariantCulture);
																	} catch {
																		value = null;
																	}
																}
																if (value == null) {
																	break;
																}
																m_Bo.FillBoValue(boObject, false, value);
																break;
															}
														}
													}
												}
											}
											if (rawvariablename != "") {
												m_Bo.FillBoValue(m_Bo.GetObject(DATASET.CW_DATASET_VALUE, m_Bo.GetIdByName(DATASET.CW_DATASET_VALUE, rawvariablename)), false, strRawContent.ToString());
											}
										}
									}
								break;
							}
						}
					}
					bResult = true;
				} catch(Exception ex) {
					// Any exception during reading is reported with the file name and message, and
					// bResult stays false.
					m_Bo.ErrorMessage("MsgDataFileLoadError", filename + "|" + ex.Message);
				}
				Tracer.TraceOut();
			} catch(Exception Ex) {
				Tracer.Exception(TRACE_MODULE.CW_TRACE_GENBASE, Ex);
			}
			return bResult;
		}

		/// <summary>
		/// Reads Name=Value lines whatever the extension, without any device check, and keeps the
		/// values as strings. Only names in the parameter list count, with no extra names. A later
		/// line for the same name replaces the earlier entry. Returns false if the file is missing
		/// or an exception is traced.
		/// </summary>
		internal Boolean ImportFromFile(
			String filename,
			Hashtable defvaluelist
		){
			Boolean bResult = false;
			try {
				Tracer.TraceIn();
				bResult = File.Exists(filename);
				if (bResult) {
					String strLine;
					String strVarname;
					String strHelp;
					Int32 iIdx;
					ArrayList lstVars = null;
					String strListVar = "";

					bResult = false;
					lstVars = new ArrayList(m_Bo.ParameterList);
					using(StreamReader sr = new StreamReader(filename)) {
						while ((strLine = sr.ReadLine()) != null) {
							strHelp = strLine;
							strVarname = ToolFunctions.NextString(ref strHelp, "=");
							if (strVarname != CTIME && strVarname != CDEVICE) {
								for(iIdx = 0; iIdx < lstVars.Count; iIdx ++) {
									strListVar = (String)lstVars[iIdx];
									if (strListVar == strVarname) {
										if (defvaluelist.ContainsKey(strListVar)) {
											defvaluelist.Remove(strListVar);
										}
										defvaluelist.Add(strListVar, strHelp);
										break;
									}
								}
							}
						}
					}
					bResult = true;
				}
				Tracer.TraceOut();
			} catch(Exception Ex) {
				Tracer.Exception(TRACE_MODULE.CW_TRACE_GENBASE, Ex);
			}
			return bResult;
		}

		/// <summary>
		/// Must be set before export or import, because both the writer and the Csv reader read it
		/// at call time.
		/// </summary>
		public String CSVSeparator {
			get {
				return m_CSVSeparator;
			}
			set {
				m_CSVSeparator = value;
			}
		}

		/// <summary>
		/// Holds the exception from the last typed export that failed while writing, and null after
		/// a successful one.
		/// </summary>
		public Exception LastWriteException {
			get {
				return m_LastExportException;
			}
		}
	}
}
