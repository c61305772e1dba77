/*
 * Holds fixed settings for one variable: its id, a value tied to releasing communication, a
 * read-only handling mode and an initial online handling. All four are set by the internal
 * constructor and exposed read-only. The base class is constructed with a null tracer.
 */
using System;
using System.Runtime.InteropServices;
using CWBaseDefinitions;

namespace SELBERO.DTM.BusinessObject{
	[ComVisible(false)]
	public enum enumReadOnlyHandling {
		ReadOnly,
		ReadWrite,
		ReadOnlyOffline,
		ReadOnlyOnline,
	}

	[ComVisible(false)]
	public class VariableDataItem : SELBERO.DTM.General.BaseClass{
		private Int32 m_VariableId;
		private Object m_ReleaseCommunicationValue;
		private HANDLING m_InitialOnlineHandling;
		private enumReadOnlyHandling m_ReadonlyHandling = enumReadOnlyHandling.ReadWrite;

		//---------------------------------------------
		internal VariableDataItem(
			Int32 variableid,
			Object releasecommunicationvalue,
			enumReadOnlyHandling readonlyhandling,
			HANDLING initialonlinehandling
		) : base(null){
			m_VariableId = variableid;
			m_ReleaseCommunicationValue = releasecommunicationvalue;
			m_ReadonlyHandling = readonlyhandling;
			m_InitialOnlineHandling = initialonlinehandling;
		}

		/// <summary>
		/// Basisklasse dispose,  muss abgeleitet werden
		/// </summary>
		protected override Boolean Dispose(Boolean disposing){
			// Holds no resources, so disposal just reports success.
			return true;
		}

		public Int32 VariableId {
			get {
				return m_VariableId;
			}
		}

		public Object ReleaseCommunicationValue {
			get {
				return m_ReleaseCommunicationValue;
			}
		}

		public enumReadOnlyHandling ReadonlyHandling {
			get {
				return m_ReadonlyHandling;
			}
		}

		public HANDLING InitialOnlineHandling {
			get {
				return m_InitialOnlineHandling;
			}
		}
	}
}
