/*
 * Builds the XML telegrams that an IO-Link channel sends to the communication manager, and reads
 * its replies back into transaction-info objects. On the way out, ConvertTransactionRequest checks
 * the runtime type of the info object and stores a complete document in its FieldbusFrameRequest.
 * Every document is framed by CXML_START and CXML_END. On the way back,
 * ConvertIFdtCommunicationEvent_OnTransactionResponse dispatches on the same seven types to a
 * private interpreter. Each interpreter parses FieldbusFrameResponse and sets CommError through
 * GetCommError. Only when no communication error is reported does it read payload, codes or event
 * data.
 */
namespace CWIoLinkCommunication
{
	// Deklarationen

	using System;
	using System.Xml;
	using System.Collections;

	using SELBERO.DTM.Communication;

	using CWGenericBase;
	using CWBaseDefinitions;

	/// <summary>
	/// This class implements the Fieldbus Dependend XML Document for the IO-Link protocol.
	/// The syntax and semantic of every XML Document are described in the annex E.4 
	/// of the FDT 1.2 specification.
	/// The file ProtocolSchema.xsd describes the XML Schema used for the encoding of the XML documents
	/// in the communication with the CM (CommunicationManager).
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class IOLinkXMLConverter : BaseXMLConverter
	{
		//--------------------------
		// Konstanten

		private const string CXML_START	=	"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + 
			"<FDT xmlns=\"x-schema:FDTIOLinkCommunicationSchema.xml\" " +
			"xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\">\n";

		/// <summary>
		/// Every request method wraps its element between CXML_START and CXML_END, so the element
		/// lands inside the FDT root. Replies are looked up under that same root as //x:FDT.
		/// </summary>
		private const string CXML_END	=	"</FDT>";


		// variables
		private string m_SystemTag	= "";


		
		/// <summary>
		/// The tag is stored unchanged and is read only by ConnectRequest.
		/// </summary>
		public IOLinkXMLConverter(string systemtag):base()
		{
			m_SystemTag	= systemtag;
		}

		/*--------------------------------------------------
			ProtocolId()

			return-value:

				protocol-id
		  --------------------------------------------------*/
		public override string ProtocolId()
		{
			// A fixed identifier that is returned on every call and depends on no instance state.
			return "2C4CD8B8-D509-4ECB-94A7-019F12569C8B";
		}

		/*--------------------------------------------------
			ConnectRequest()

			return-value:

				the connect-request-telegram in XML-Format
		  --------------------------------------------------*/


		public override string ConnectRequest()
		{
			// The connect request carries only the system tag, because no communication reference
			// exists yet. With systemtag "P1" the body is <ConnectRequest systemTag="P1"/>
			// followed by a newline.
			return CXML_START	+
				"<ConnectRequest systemTag=\"" + m_SystemTag + "\"/>\n"	+ 
				CXML_END;
		}




		/*--------------------------------------------------
			DisconnectRequest()

			return-value:

				the disconnect-request-telegram in XML-Format
		  --------------------------------------------------*/

		public override string DisconnectRequest()
		{
			// The reference comes from the inherited CommModule, not from a transaction info.
			// CommModule must therefore be set before this is called, or dereferencing it throws
			// NullReferenceException.
			return CXML_START	+
				"<DisconnectRequest communicationReference=\"" + this.CommModule.CommunicationReference + "\"/>\n"	+ 
				CXML_END;
		}

		
		public override string ConvertConnectResponse(bool bResult, BaseConnectInfo CInfo)
		{
			return null;
		}

		public override string ConvertDisconnectResponse(bool bResult, BaseConnectInfo CInfo)
		{
			return null;
		}

		/*--------------------------------------------------
			ConvertFailedTransactionResponse(TInfo, error)

			description:

				Converts the failed transaction

			return-value:

				success
		  --------------------------------------------------*/
		public override bool ConvertFailedTransactionResponse(BaseTransactionInfo TInfo, COMMUNICATION_ERROR error)
		{
			// Reports failure for every transaction and error value without looking at either
			// argument.
			return false;
		}



		/*--------------------------------------------------
			ConvertTransactionRequest(TInfo)

			description:

				this function creates a transaction protocol string which can be send over the transport layer.
				It takes an IOLinkxxxTransactionInfo class as input. (the xxx indicates an arbitrary transaction)
				Attention: it doesn't work with the generic BaseTransactionInfo class.
		  --------------------------------------------------*/
		public override bool ConvertTransactionRequest(BaseTransactionInfo TInfo)
		{

			// bResult stays false when TInfo matches none of the seven types. This includes a
			// plain BaseTransactionInfo and null, since "null is T" is false. In that case no
			// FieldbusFrameRequest is written.
			bool bResult = false;
			string strXML = "";
			

			// The branches are chosen by runtime type in this order. An info class derived from a
			// type tested earlier would be handled by that earlier branch.
			if (TInfo is IOLinkReadTransactionInfo)
			{
				// process the read
				IOLinkReadTransactionInfo readinfo = TInfo as IOLinkReadTransactionInfo;
				strXML = CXML_START;
				// Index and subIndex are written with ToString. For example, ReadIndex 16 and
				// ReadSubIndex 0 produce index="16" subIndex="0". The reference is taken from
				// readinfo.CommRef, not from CommModule.
				strXML += "<ReadRequest " +
					"communicationReference=\"" + readinfo.CommRef + "\" " +
					"index=\"" + readinfo.ReadIndex.ToString() + "\" " + 
					"subIndex=\"" + readinfo.ReadSubIndex.ToString() + "\"/>\n";
				strXML += CXML_END;
				// The telegram is not returned. It is stored on the info object, and the return
				// value only says whether a supported type was recognised.
				readinfo.FieldbusFrameRequest = strXML;
				
				bResult = true;

			}
			else if (TInfo is IOLinkWriteTransactionInfo)
			{
				// process the write
				IOLinkWriteTransactionInfo writeinfo = TInfo as IOLinkWriteTransactionInfo;
				strXML = CXML_START;
				// The opening tag ends with ">" rather than "/>", because the payload follows as a
				// child element and is closed by the explicit </WriteRequest>.
				strXML += "<WriteRequest " +
					"communicationReference=\"" + writeinfo.CommRef + "\" " +
					"index=\"" + writeinfo.WriteIndex.ToString() + "\" " + 
					"subIndex=\"" + writeinfo.WriteSubIndex.ToString() + "\">\n";
				// DataRequest is turned into text by ConvertByteArrayToString. The read
				// interpreters decode byteArray with ConvertStringToByteArray, so the two
				// conversions must use the same text form.
				strXML += "<fdt:CommunicationData byteArray=\"" + CWBaseDefinitions.BaseFunctions.ConvertByteArrayToString(writeinfo.DataRequest) + "\"/>";
				strXML += "</WriteRequest>";
				strXML += CXML_END;


				writeinfo.FieldbusFrameRequest = strXML;
				bResult = true;

			}

			else if (TInfo is IOLinkReadProcessDataInfo)
			{
				// process the read processdata
				IOLinkReadProcessDataInfo procinfo = TInfo as IOLinkReadProcessDataInfo;
				strXML = CXML_START;
				// Enum values turn into their member names through ToString. If IoLinkDirection
				// holds enumIOLinkDirection.output, the attribute becomes direction="output".
				strXML += "<ReadProcessDataRequest " +
					"communicationReference=\"" + procinfo.CommRef + "\" " +
					"direction=\"" + procinfo.IoLinkDirection.ToString() + "\">\n";
				// The element is written with separate open and close tags and no content between
				// them.
				strXML += "</ReadProcessDataRequest>";
				strXML += CXML_END;
				procinfo.FieldbusFrameRequest = strXML;
				
				bResult = true;

			}

			else if (TInfo is IOLinkWriteOutputProcessDataInfo)
			{
				// process the write processdata
				IOLinkWriteOutputProcessDataInfo procinfo = TInfo as IOLinkWriteOutputProcessDataInfo;
				strXML = CXML_START;
				strXML += "<WriteOutputProcessDataRequest " +
					"communicationReference=\"" + procinfo.CommRef + "\" " +
					"pdValid=\"" + (procinfo.PDValid?"1":"0") + "\">\n";
				// The process-data bytes use the same byteArray encoding as a parameter write.
				strXML += "<fdt:CommunicationData byteArray=\"" + CWBaseDefinitions.BaseFunctions.ConvertByteArrayToString(procinfo.DataRequest) + "\"/>";

				strXML += "</WriteOutputProcessDataRequest>";
				strXML += CXML_END;

				

				procinfo.FieldbusFrameRequest = strXML;
				bResult = true;

			}

			else if (TInfo is IOLinkSubscribeRequestInfo)
			{
				// process the subscribe request
				IOLinkSubscribeRequestInfo procinfo = TInfo as IOLinkSubscribeRequestInfo;
				strXML = CXML_START;
				// Subscribe, unsubscribe and appeared-events requests carry nothing but the
				// communication reference.
				strXML += "<SubscribeRequest " +
					"communicationReference=\"" + procinfo.CommRef + "\">\n";
				strXML += "</SubscribeRequest>";
				strXML += CXML_END;
				
				procinfo.FieldbusFrameRequest = strXML;
				bResult = true;

			}

			else if (TInfo is IOLinkUnsubscribeRequestInfo)
			{
				// process the unsubscribe request
				IOLinkUnsubscribeRequestInfo procinfo = TInfo as IOLinkUnsubscribeRequestInfo;
				strXML = CXML_START;
				strXML += "<UnsubscribeRequest " +
					"communicationReference=\"" + procinfo.CommRef + "\">\n";
				strXML += "</UnsubscribeRequest>";
				strXML += CXML_END;
				
				procinfo.FieldbusFrameRequest = strXML;
				bResult = true;

			}

			else if (TInfo is IOLinkAppearedEventsRequestInfo)
			{
				// process the appeared events request
				IOLinkAppearedEventsRequestInfo procinfo = TInfo as IOLinkAppearedEventsRequestInfo;
				strXML = CXML_START;
				// AppearedEventsRequest has no parameters. The event list and the process-data
				// validity flags come back in AppearedEventsResponse.
				strXML += "<AppearedEventsRequest " +
					"communicationReference=\"" + procinfo.CommRef + "\">\n";
				strXML += "</AppearedEventsRequest>";
				strXML += CXML_END;
				
				procinfo.FieldbusFrameRequest = strXML;
				bResult = true;

			}


			// A true result means FieldbusFrameRequest now holds a complete framed document for
			// one of the supported types.
			return bResult;		
		}


		/*--------------------------------------------------
			ConvertIFdtCommunicationEvent_OnTransactionResponse(TInfo)

			return-value:

				success
		  --------------------------------------------------*/
		public override bool ConvertIFdtCommunicationEvent_OnTransactionResponse(BaseTransactionInfo TInfo)
		{
			// Stays false when TInfo is none of the seven types handled by
			// ConvertTransactionRequest. The read and write interpreters always return true, and
			// the subscribe, unsubscribe and events interpreters return false only for an empty
			// response.
			bool bResult = false;


			if (TInfo is IOLinkReadTransactionInfo)
				bResult = InterpretIOLinkReadResponse(TInfo as IOLinkReadTransactionInfo);
			else 
				if(TInfo is IOLinkWriteTransactionInfo)
				bResult = InterpretIOLinkWriteResponse(TInfo as IOLinkWriteTransactionInfo);
			else if(TInfo is IOLinkReadProcessDataInfo)
				bResult = InterpretIOLinkReadProcessDataResponse(TInfo as IOLinkReadProcessDataInfo);
			else if(TInfo is IOLinkWriteOutputProcessDataInfo)
				bResult = InterpretIOLinkWriteOutputProcessDataResponse(TInfo as IOLinkWriteOutputProcessDataInfo);
			else
				if(TInfo is IOLinkSubscribeRequestInfo)
				bResult = InterpretIOLinkSubscribeResponse(TInfo as IOLinkSubscribeRequestInfo);
			else
				if(TInfo is IOLinkUnsubscribeRequestInfo)
				bResult = InterpretIOLinkUnsubscribeResponse(TInfo as IOLinkUnsubscribeRequestInfo);
			else
				if(TInfo is IOLinkAppearedEventsRequestInfo)
				bResult = InterpretIOLinkAppearedEventsRequestInfo(TInfo as IOLinkAppearedEventsRequestInfo);

			


			return bResult;
		}




		/*--------------------------------------------------
			GetCommRefInTransaction(XMLTransactionDoc)

			return-value:

				the communication reference of the transaction
		  --------------------------------------------------*/
		public override string GetCommRefInTransaction(string strXMLTransactionDoc)
		{
			// An empty string is returned when no supported request element with a
			// communicationReference is found.
			string strRef = "";
			XmlSeeker xmlseeker = null;
			XmlNode node = null;
			
			xmlseeker = new XmlSeeker(strXMLTransactionDoc);
			// Request element types are tried one by one, and the first one that matches wins.
			// This lets a single method take the reference out of any of the seven request
			// documents.
			node = xmlseeker.SelectSingleNode("//x:FDT/x:ReadRequest/@communicationReference");
			if ( node == null)
			{
				node = xmlseeker.SelectSingleNode("//x:FDT/x:WriteRequest/@communicationReference");
				if ( node == null)
				{
					node = xmlseeker.SelectSingleNode("//x:FDT/x:ReadProcessDataRequest/@communicationReference");
					if ( node == null)
					{
						node = xmlseeker.SelectSingleNode("//x:FDT/x:AppearedEventsRequest/@communicationReference");
						if ( node == null)
						{
							// One union expression covers the remaining three request types.
							// SelectSingleNode returns the first match in document order.
							node = xmlseeker.SelectSingleNode("//x:FDT/x:WriteOutputProcessDataRequest/@communicationReference | //x:FDT/x:SubscribeRequest/@communicationReference | //x:FDT/x:UnsubscribeRequest/@communicationReference");

						}

					}
				}
			}
				
			
			if ( node != null)
			{
				// node is the communicationReference attribute itself, so its inner content is the
				// reference text.
				strRef = node.InnerXml;
			}

			return strRef;

		}



		/*--------------------------------------------------
			private GetCommError(xmldoc, nsmgr)

			return-value:

				the communication error
		  --------------------------------------------------*/
		private COMMUNICATION_ERROR GetCommError(XmlDocument xmldoc, XmlNamespaceManager nsmgr)
		{
			// Without a CommunicationError element the result stays NO_COMM_ERROR, so a response
			// that has no error element counts as successful.
			COMMUNICATION_ERROR error = COMMUNICATION_ERROR.NO_COMM_ERROR;
			XmlNode node = null;

			// The path uses both the "x" and "fdt" prefixes. nsmgr must map both, or
			// SelectSingleNode throws, and callers do not call this inside a try block.
			node = xmldoc.SelectSingleNode("//x:FDT/fdt:CommunicationError/@communicationError",nsmgr);   
			
			if (node != null)
			{

				// Matching is exact and case-sensitive. For example, "timeout" maps to TIMEOUT but
				// "Timeout" falls through to the default branch.
				switch(node.InnerText)
				{
					case("abort"):
						error = COMMUNICATION_ERROR.ABORT;
						break;

					case("busy"):
						error = COMMUNICATION_ERROR.BUSY;
						break;

					case("invalidCommunicationReference"):
						error = COMMUNICATION_ERROR.INVALID_COMM_REF;
						break;

					case("noConnection"):
						error = COMMUNICATION_ERROR.NO_CONNECTION;
						break;

					case("noParallelServices"):
						error = COMMUNICATION_ERROR.NO_PARALLEL_SERVICES;
						break;

					case("noPendingRequest"):
						error = COMMUNICATION_ERROR.NO_PENDING_REQUEST;
						break;

					case("timeout"):
						error = COMMUNICATION_ERROR.TIMEOUT;
						break;

					case("dtmSpecific"):
						error = COMMUNICATION_ERROR.DTM_SPECIFIC;
						break;

					// Any value not listed above, including an empty attribute, is reported as
					// UNSPECIFIED rather than as success.
					default:
						error = COMMUNICATION_ERROR.UNSPECIFIED;
						break;
				}


			}

			return error;

		}


		/*--------------------------------------------------
			private InterpretIOLinkReadProcessDataResponse(procinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkReadProcessDataResponse(IOLinkReadProcessDataInfo procinfo)
		{
			// These defaults, an empty payload and both codes at 0, reach SetDataresponse whenever
			// the response is empty, fails to parse, reports a communication error or lacks the
			// attribute.
			string strDataRes = "";

			int nIOLinkErrorCode = 0;
			int nIOLinkAdditionalCode = 0;


			if (procinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = procinfo.FieldbusFrameResponse;

				try
				{
					// With no resolver set, loading the reply does not fetch external DTDs or
					// entities that it references.
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					// Registers the "x" prefix from the document's root element. All queries
					// below, and GetCommError, depend on the prefixes set up here.
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					// A parse failure is swallowed. Nulling xmldoc skips every further read, so
					// the defaults are delivered and CommError keeps whatever value it had before.
					ex.ToString();
					xmldoc = null;

				}

				if(xmldoc != null)
				{

					// The communication error is read first. Payload and codes are read only when
					// it is NO_COMM_ERROR.
					procinfo.CommError = GetCommError(xmldoc, nsmgr);


					// read the IoLinkDataResult Value 
					if (procinfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
					{

						XmlAttribute attr	=	null;
						try
						{
							// "as XmlAttribute" gives null when the attribute is absent, and a
							// failing query also ends with a null attribute.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadProcessDataResponse/fdt:CommunicationData/@byteArray", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr	=	null;
						}


						// A missing byteArray becomes an empty string, which is still passed to
						// ConvertStringToByteArray below.
						if ( attr != null)
						{
							strDataRes	= attr.Value;
						}
						else
						{
							strDataRes	= "";
						}




						// read the IoLinkErrorCode attribute

						try
						{
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadProcessDataResponse/@errorCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								// Convert.ToInt32 parses a decimal string, so "16" gives 16. Text
								// such as "0x10", "abc" or a value above 2147483647 throws, is
								// caught, and leaves the code at 0.
								nIOLinkErrorCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}



						// read the IoLinkAdditionalCodeCode attribute

						try
						{
							// The same attr variable is reused, so the additional code is read
							// independently of whether the error code could be parsed.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadProcessDataResponse/@additionalCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								nIOLinkAdditionalCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}


					}
				}
			}

			// set the data
			procinfo.SetDataresponse(CWBaseDefinitions.BaseFunctions.ConvertStringToByteArray(strDataRes), 
										nIOLinkErrorCode, 
										nIOLinkAdditionalCode);


			// the individual function has to check the results



			return true;
		}

		/*--------------------------------------------------
			private InterpretIOLinkWriteOutputProcessDataResponse(writeinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkWriteOutputProcessDataResponse(IOLinkWriteOutputProcessDataInfo writeinfo)
		{
			// A process-data write reply has no payload, so only the error code and the additional
			// code are extracted.
			int nIOLinkErrorCode = 0;
			int nIOLinkAdditionalCode = 0;


			// Only the empty string is tested here. Any non-empty text goes on to parsing, and a
			// parse failure leaves both codes at 0.
			if (writeinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = writeinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					xmldoc = null;
				}

				
				if(xmldoc != null)
				{

					// CommError is updated only when the document parsed. Otherwise the codes stay
					// at 0 and the caller sees the earlier CommError.
					writeinfo.CommError = GetCommError(xmldoc, nsmgr);


					// read the IoLinkErrorCode attribute
					if (writeinfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
					{
						XmlAttribute attr;

						try
						{
							// Only the WriteOutputProcessDataResponse attributes are read, and either code
							// stays 0 when its attribute is missing.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:WriteOutputProcessDataResponse/@errorCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}

						if (attr != null)
						{
							try
							{
								nIOLinkErrorCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}

						// read the IoLinkAdditionalCodeCode attribute

						try
						{
							attr = xmldoc.SelectSingleNode("//x:FDT/x:WriteOutputProcessDataResponse/@additionalCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								nIOLinkAdditionalCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}
					}
				}
			}

			// set the data
			writeinfo.SetDataresponse(nIOLinkErrorCode, 
										nIOLinkAdditionalCode);


			// the individual function has to check the results



			return true;
		}

		/*--------------------------------------------------
			private InterpretIOLinkReadResponse(readinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkReadResponse(IOLinkReadTransactionInfo readinfo)
		{
			// This uses the same parsing steps as the process-data read, but queries the
			// ReadResponse element for the payload and the codes.
			string strDataRes = "";
			int nIOLinkErrorCode = 0;
			int nIOLinkAdditionalCode = 0;


			if (readinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = readinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					xmldoc = null;

				}

				if(xmldoc != null)
				{

					// When a CommunicationError is present, ReadResponse is not looked at, so the
					// payload stays empty and both codes stay 0.
					readinfo.CommError = GetCommError(xmldoc, nsmgr);


					// read the IoLinkDataResult Value 
					if (readinfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
					{

						XmlAttribute attr	=	null;
						try
						{
							// The payload attribute sits on the CommunicationData child in the fdt
							// namespace, not on ReadResponse itself.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadResponse/fdt:CommunicationData/@byteArray", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr	=	null;
						}


						if ( attr != null)
						{
							strDataRes	= attr.Value;
						}
						else
						{
							strDataRes	= "";
						}




						// read the IoLinkErrorCode attribute

						try
						{
							// The error code is read from ReadResponse itself. If the attribute is
							// missing, the code stays 0, just as when an attribute is present with
							// value 0.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadResponse/@errorCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								nIOLinkErrorCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}



						// read the IoLinkAdditionalCodeCode attribute

						try
						{
							attr = xmldoc.SelectSingleNode("//x:FDT/x:ReadResponse/@additionalCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								nIOLinkAdditionalCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}


					}
				}
			}

			// set the data
			readinfo.SetDataresponse(CWBaseDefinitions.BaseFunctions.ConvertStringToByteArray(strDataRes), 
										nIOLinkErrorCode, 
										nIOLinkAdditionalCode);


			// the individual function has to check the results



			return true;
		}


		/*--------------------------------------------------
			private InterpretIOLinkSubscribeResponse(sinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkSubscribeResponse(IOLinkSubscribeRequestInfo sinfo)
		{
			// bSuccess becomes true for any non-empty response. A reported or parse-level error is
			// signalled only through CommError.
			bool bSuccess = false;


			if (sinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = sinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					// Unlike the read and write interpreters, a subscribe reply that cannot be
					// parsed is marked DTM_SPECIFIC, so the caller can detect it.
					sinfo.CommError = COMMUNICATION_ERROR.DTM_SPECIFIC;
					xmldoc = null;

				}

				if(xmldoc != null)
				{
					sinfo.CommError = GetCommError(xmldoc, nsmgr);
				}

				// Success here means only that a response was present. Callers must check
				// CommError to learn whether the subscription was accepted.
				bSuccess = true;
			}

			return bSuccess;
		}

		/*--------------------------------------------------
			private InterpretIOLinkUnsubscribeResponse(sinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkUnsubscribeResponse(IOLinkUnsubscribeRequestInfo sinfo)
		{
			// Handles replies exactly as InterpretIOLinkSubscribeResponse does: empty text returns
			// false, and a parse failure sets DTM_SPECIFIC.
			bool bSuccess = false;


			if (sinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = sinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					sinfo.CommError = COMMUNICATION_ERROR.DTM_SPECIFIC;
					xmldoc = null;

				}

				if(xmldoc != null)
				{
					sinfo.CommError = GetCommError(xmldoc, nsmgr);
				}

				bSuccess = true;
			}

			return bSuccess;
		}

		/*--------------------------------------------------
			private InterpretIOLinkAppearedEventsRequestInfo(sinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkAppearedEventsRequestInfo(IOLinkAppearedEventsRequestInfo sinfo)
		{
			// Besides CommError, this fills ValidInput, ValidOutput and EventList from
			// AppearedEventsResponse, but only when no communication error is reported.
			bool bSuccess = false;


			if (sinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = sinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					sinfo.CommError = COMMUNICATION_ERROR.DTM_SPECIFIC;
					xmldoc = null;

				}

				if(xmldoc != null)
				{
					sinfo.CommError = GetCommError(xmldoc, nsmgr);
					if (sinfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
					{
						XmlAttribute attr;

						// read the pdValidInput attribute
						try
						{
							// Any non-zero integer means valid, so "2" gives true and "0" gives
							// false. A missing or non-numeric attribute leaves ValidInput
							// unchanged.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:AppearedEventsResponse/@pdValidInput", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}

						if (attr != null)
						{
							try
							{
								sinfo.ValidInput = (Convert.ToInt32(attr.Value) !=0 )?true:false;
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}

						// read the "pdValidOutput" attribute

						try
						{
							// Handled like pdValidInput, but written to ValidOutput. The two flags
							// are read independently of each other.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:AppearedEventsResponse/@pdValidOutput", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								sinfo.ValidOutput = (Convert.ToInt32(attr.Value) != 0)?true:false;
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}


						// retrieve the list of events
						ArrayList eventdatalist = new ArrayList();

						// Each EventData element is wrapped in an IoLinkEventData in document
						// order. The path selects elements, so the cast to XmlElement receives
						// element nodes.
						foreach (XmlNode eventdata in xmldoc.SelectNodes("//x:FDT/x:AppearedEventsResponse/x:EventData", nsmgr))
						{
							eventdatalist.Add(new IoLinkEventData(eventdata as XmlElement));
						}

						// A new list is always assigned on success, so a response with no
						// EventData replaces earlier events with an empty list.
						sinfo.EventList = eventdatalist;


					}
				}

				bSuccess = true;
			}

			return bSuccess;
		}

		/*--------------------------------------------------
			private InterpretIOLinkWriteResponse(writeinfo)

			description:

				Interprets the IO-Link response telegram

			return-value:

				success

		  --------------------------------------------------*/
		private bool InterpretIOLinkWriteResponse(IOLinkWriteTransactionInfo writeinfo)
		{
			// Same steps as the process-data write interpreter, but the codes are taken from the
			// WriteResponse element.
			int nIOLinkErrorCode = 0;
			int nIOLinkAdditionalCode = 0;


			if (writeinfo.FieldbusFrameResponse != "")
			{
				XmlDocument xmldoc = new XmlDocument();
				XmlNamespaceManager nsmgr = null;
				string strTmp = writeinfo.FieldbusFrameResponse;

				try
				{
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(strTmp);

					nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
					CWBaseDefinitions.BaseFunctions.InitializeXMLNSManager(ref nsmgr, xmldoc.DocumentElement, "x");

				}
				catch (Exception ex)
				{
					ex.ToString();
					xmldoc = null;
				}

				
				if(xmldoc != null)
				{

					writeinfo.CommError = GetCommError(xmldoc, nsmgr);


					// read the IoLinkErrorCode attribute
					if (writeinfo.CommError == COMMUNICATION_ERROR.NO_COMM_ERROR)
					{
						XmlAttribute attr;

						try
						{
							// If WriteResponse has no errorCode attribute, the code passed to
							// SetDataresponse stays 0.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:WriteResponse/@errorCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}

						if (attr != null)
						{
							try
							{
								nIOLinkErrorCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}

						// read the IoLinkAdditionalCodeCode attribute

						try
						{
							// The additional code is looked up even if the error code was missing
							// or could not be parsed.
							attr = xmldoc.SelectSingleNode("//x:FDT/x:WriteResponse/@additionalCode", nsmgr) as XmlAttribute;
						}
						catch (Exception e)
						{
							e.ToString();
							attr = null;
						}


						if (attr != null)
						{
							try
							{
								nIOLinkAdditionalCode = Convert.ToInt32(attr.Value);
							}
							catch (Exception e)
							{
								e.ToString();
								attr	=	null;
							}
						}
					}
				}
			}

			// set the data
			writeinfo.SetDataresponse(nIOLinkErrorCode, 
										nIOLinkAdditionalCode);


			// the individual function has to check the results



			return true;
		}


		/*--------------------------------------------------
			ConvertTransactionRequest(channel, invokeId, strXMLDoc)

			description:

				Overrides the Transaction Request which can be used with a request id

			return-value:

				null
		  --------------------------------------------------*/
		public override BaseTransactionInfo ConvertTransactionRequest(CWChannel channel, string invokeId, string strXMLDoc)
		{
			return null;
		}

		/*--------------------------------------------------
			ConvertTransactionResponse(TInfo)

			description:

				Convert the Transaction Response for a complex transaction

			return-value:

				false
		  --------------------------------------------------*/
		public override bool ConvertTransactionResponse(BaseTransactionInfo TInfo)
		{
			return false;
		}

	}
}
