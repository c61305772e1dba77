/*
 * Answers SDK device-description queries for one DTM instance, reading from the DTM and business
 * object set by InitializeComponents and returning fixed values where neither holds the data.
 * Properties that read m_DTM or m_BO need InitializeComponents to run first, and they cannot be
 * used after ReleaseComponents clears both.
 */
using CWGenericBase;
using SDKTYPELIBLib;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.DTM.SDKManager
{
	/// <summary>
	/// Description of FSSDKDDInformation.
	/// 
	/// Implements the Information interface. Available as xpath information Objects.
	/// </summary>
	internal class FSSDKDDInformation : ISDKDDInformation,ISDKDDInformation2,ISDKDDInformation3
	{
		#region
		private CWBaseBusinessObject m_BO;
		private CWBaseDTM  m_DTM;
		#endregion


		public FSSDKDDInformation() {}

		internal bool InitializeComponents(CWBaseDTM DTMModule, CWBaseBusinessObject BOModule)
		{
			m_BO = BOModule;
			m_DTM = DTMModule;
			return true;
		}

		internal bool ReleaseComponents()
		{
			m_BO = null;
			m_DTM=null;
			return true;
		}

		#region ISDKDDInformation members
		public int DeviceID
		{
			get 
			{
				return 0;		
			}
		}
		
		
		/// <summary>
		/// Starts from "en" and replaces it with the string of the first supported language whose
		/// id equals the DTM's LanguageId. A business object that is not a BaseBo, or that has no
		/// DianavLoc, keeps the default.
		/// </summary>
		public string LanguageIdentifier
		{
			get 
			{
				string sLang="en";
				BaseBo baseBO=m_BO as BaseBo;
				if(baseBO!=null)
				{
					if(baseBO.DianavLoc != null)
					{
						foreach(SELBERO.Language.Data.LangItem lit in baseBO.DianavLoc.SupportedLanguages)
						{
							if(lit.LanguageId == m_DTM.LanguageId)
							{
								sLang = lit.LanguageString;
								break;
							}
						}
					}
				}
				return sLang;
			}
		}

		public string DDLVersion
		{
			get 
			{
				return "0.0.0.0";
			}
		}


		public string DataPath
		{
			get 
			{
				return m_BO.DtmDataPath ;
			}
		}


		public string CompilationTime
		{
			get 
			{
				return "0.0";
			}
		}


		public int ManufacturerID
		{
			get 
			{
				return 252;
			}
		}


		public int DeviceVersion
		{
			get 
			{
				return 0 ;		
			}
		}


		public string DtmDescription
		{
			get 
			{
				return m_DTM.DtmDeviceName ;
			}
		}


		public string DtmInstanceID
		{
			get 
			{
				return m_DTM.SystemTag ;
			}
		}


		public string DtmCategoryGroup
		{
			get 
			{
				return null ;
			}
		}


		public string Manufacturer
		{
			get 
			{
				return null;
			}
		}


		public string StandardCodePath
		{
			get 
			{
				return null ;
			}
		}

		public string DtmVersion
		{
			get 
			{
				return m_DTM.Parameter.Version ;
			}
		}

		#endregion
	}
}
