using System;

using System.IO;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace CyraRa.Utility.Config
{
    /// <summary>
    /// An INI-style store kept as XML: xmlIni is the root, Section elements carry a name, and Key
    /// elements carry entry and value attributes. An empty section name always stands for the
    /// section named General.
    /// </summary>
    public class Settings
    {
        public Settings(string fileName)
        {
            tag = null;
            CodeVersion = "1.0";

			// Strings.Len returns 0 for null, so both null and "" are rejected here.
			if ( Strings.Len ( fileName ) == 0 )
			{
				throw new System.ArgumentException ( "파일 이름이 입력되지 않았습니다." ) ;
			}

			// A directory separator after the first character is taken as a full path. Otherwise
			// the name is put under the current directory.
			if ( fileName.IndexOf ( Path.DirectorySeparatorChar, 1 ) > 0 )
			{
				XMLFileName = fileName ;
			}
			else
			{
				XMLFileName = System.Environment.CurrentDirectory + @"\" + fileName ;            
			}			

			// The file is loaded once here; later writes and deletes save the whole in-memory
			// document back to it.
			LoadXMLFile ( ) ;
        }


		public string CodeVersion;


		private string m_XMLFileName ;

		private bool m_LoadFailed ;

		public string XMLFileName
		{
			get
			{
				return m_XMLFileName ;
			}
			set
			{
				// A null value throws here, but the constructor has already rejected null names.
				m_XMLFileName = value.Trim ( ) ;
			}
		}

		
		private XmlDocument m_xmlDocument ;		
		/// <summary>
		/// 환경 설정 정도
		/// </summary>
		private string GetRegistryValue ( 
			string pSection , 
			string pKey 
			)
		{
			string sReturn ;
			XmlNode xmlNodeSection = null ;
			XmlNode nodeItem = null ;

			if ( pSection != string.Empty ) 
			{
				// The names are joined straight into the XPath, so a name containing an apostrophe
				// breaks the query.
				xmlNodeSection = m_xmlDocument.SelectSingleNode ( "/xmlIni/Section[@name='" + pSection + "']" ) ;
			}
			else
			{
				xmlNodeSection = m_xmlDocument.SelectSingleNode ( "/xmlIni/Section[@name='General']" ) ;
			}

			if ( xmlNodeSection == null ) 
			{
				// A missing section or key gives "", which the public getters treat as unset. A
				// key stored with an empty value is therefore indistinguishable from a missing
				// one.
				sReturn = "" ;
			}
			else
			{
				nodeItem = xmlNodeSection.SelectSingleNode ( "Key[@entry='" + pKey + "']" ) ;
				if ( nodeItem == null ) 
				{
					sReturn = "" ;
				}
				else
				{
					// This throws if a Key element has no value attribute.
					sReturn = nodeItem.Attributes["value"].Value ;
				}			
			}

			xmlNodeSection = null ;
			nodeItem = null ;
			return sReturn ;
		}


		/// <summary>
	    /// 파일을 로드한다.
	    /// </summary>
	    private void LoadXMLFile ( )
	    {
		    try 
		    {
			    m_xmlDocument = new XmlDocument ( ) ;

			    // A missing file leaves an empty document; the root element is created on the
			    // first save.
			    if ( File.Exists ( m_XMLFileName ) )
			    {
				    XmlTextReader r = new XmlTextReader ( m_XMLFileName ) ;
				    // With no resolver, external entities and DTDs are not fetched while loading.
				    r.XmlResolver = null ;
				    m_xmlDocument.Load ( r ) ;

					r.Close ( ) ;
					r = null ;
			    }
		    }		
		    catch ( Exception ex ) 
		    {
				System.Diagnostics.Debug.WriteLine ( "Settings : LoadXMLFile " + ex.ToString ( ) ) ;
				m_LoadFailed = true ;
		    }
	    }



		    /// <summary>
		    /// 파일을 저장한다.
		    /// </summary>
		    private void SaveRegistryValue ( 
				string pSection , 
				string pKey , 
				string pValue 
				)
		    {

			    XmlAttribute xmlAttributeName;
			    XmlAttribute xmlAttributeKey;
			    XmlAttribute xmlAttributeValue;

			    XmlNode xmlNodeSection = null;
			    XmlNode xmlNodeItem;

			    // This covers a new file, or one that failed to load, by giving it an xmlIni root
			    // before any section is added.
			    if ( m_xmlDocument.DocumentElement == null ) 
			    {
				    try 
				    {
					    m_xmlDocument.LoadXml ( "<xmlIni></xmlIni>" ) ;
				    }					
				    catch ( Exception ex ) 
				    {
						System.Diagnostics.Debug.WriteLine ( "Settings : LoadXml " + ex.ToString ( ) ) ;
				    }
			    }

			    if ( pSection != string.Empty ) 
			    {
				    xmlNodeSection = m_xmlDocument.SelectSingleNode ( "/xmlIni/Section[@name='" + pSection + "']" ) ;
			    }
			    else
			    {
				    xmlNodeSection = m_xmlDocument.SelectSingleNode ( "/xmlIni/Section[@name='General']" ) ;
			    }

			    if ( xmlNodeSection == null ) 
			    {	
				    try 
				    {
					    xmlNodeSection = m_xmlDocument.CreateNode ( XmlNodeType.Element , "Section" , "" ) ;

					    xmlAttributeName = m_xmlDocument.CreateAttribute ( "name" ) ;
					    // A section created for an empty name gets the name General, so later
					    // reads find it.
					    xmlAttributeName.Value = pSection != string.Empty ? pSection : "General" ;

					    xmlNodeSection.Attributes.SetNamedItem ( xmlAttributeName ) ;
					    m_xmlDocument.DocumentElement.AppendChild ( xmlNodeSection ) ;
				    }
					catch (Exception ex)
					{
						System.Diagnostics.Debug.WriteLine ( "Settings: m_xmlDocument.CreateNode " + ex.ToString ( ) ) ;
					}
				}


			    // If section creation failed above, xmlNodeSection is still null and this throws.
			    xmlNodeItem = xmlNodeSection.SelectSingleNode ( "Key[@entry='" + pKey + "']" ) ;            
			    if ( xmlNodeItem == null ) 
			    {
				    try
				    {
					    xmlNodeItem = m_xmlDocument.CreateNode ( XmlNodeType.Element , "Key" , "" ) ;

					    xmlAttributeKey = m_xmlDocument.CreateAttribute ( "entry" ) ;
					    xmlAttributeKey.Value = pKey;

					    xmlAttributeValue = m_xmlDocument.CreateAttribute ( "value" ) ;
					    xmlAttributeValue.Value = pValue;

					    xmlNodeItem.Attributes.SetNamedItem ( xmlAttributeKey ) ;
					    xmlNodeItem.Attributes.SetNamedItem ( xmlAttributeValue ) ;


					    xmlNodeSection.AppendChild ( xmlNodeItem ) ;
				    }
				    catch ( Exception ex ) 
				    {
						System.Diagnostics.Debug.WriteLine ( "Settings: AppendChild " + ex.ToString ( ) ) ;
				    }
			    }
			    else
			    {
				    xmlNodeItem.Attributes[ "value" ].Value = pValue ;
			    }
		       

			    // Every single write saves the whole file immediately, unless the existing file
			    // could not be loaded; a failed or skipped save is only
			    // logged, and the value stays in memory only.
			    try 
			    {
				    if ( !m_LoadFailed ) m_xmlDocument.Save ( m_XMLFileName ) ;
			    }
			    catch ( Exception ex ) 
			    {
					System.Diagnostics.Debug.WriteLine ( "Settings : Save "+ ex.ToString ( ) ) ;
			    }

			    xmlNodeItem = null ;
			    xmlNodeSection = null ;

		    }



        /// <summary>
        /// 주어진 섹션/키 조합 값을 지웁니다.
        /// </summary>
        /// <param name="KeyName">키 이름</param>
        public void DeleteKey(string KeyName)
        {
            DeleteKey(string.Empty, KeyName);
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 지웁니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <param name="KeyName">키 이름</param>
        public void DeleteKey(string SectionName, string KeyName)
        {

            XmlNode xmlNodeSection = null;
            if (SectionName != string.Empty) xmlNodeSection = m_xmlDocument.SelectSingleNode("/xmlIni/Section[@name='" + SectionName + "']");
            else xmlNodeSection = m_xmlDocument.SelectSingleNode("/xmlIni/Section[@name='General']");

            if (xmlNodeSection != null)
            {
                // An empty key name removes the whole section, with all its keys.
                if (KeyName.Length == 0)
                {
                    //키 값이 없을 경우 섹션을 지운다.
                    m_xmlDocument.DocumentElement.RemoveChild(xmlNodeSection);
                }
                else
                {
                    XmlNode nodeItem = xmlNodeSection.SelectSingleNode("Key[@entry='" + KeyName + "']");

                    // Nothing is saved when the key does not exist.
                    if (nodeItem == null) return;
                    xmlNodeSection.RemoveChild(nodeItem);
                }

                m_xmlDocument.Save(m_XMLFileName);
                xmlNodeSection = null;
            }

        }

        /// <summary>
        /// 구성 파일의 모든 섹션 목록을 반환합니다.
        /// </summary>
        /// <returns>섹션 이름 문자열 배열</returns>
        public string[] GetSectionNames()
        {
            string[] sArray = new string[0];
            XmlNodeList xmlNodeSection = m_xmlDocument.SelectNodes("/xmlIni/Section");

            // SelectNodes returns an empty list rather than null here, so an empty file gives a
            // zero-length array.
            if (xmlNodeSection != null)
            {
                sArray = new string[xmlNodeSection.Count];
                int i = 0;

                foreach (XmlNode xmlNode in xmlNodeSection)
                {
                    sArray[i++] = xmlNode.Attributes["name"].Value;
                }
            }
            xmlNodeSection = null;
            return sArray;
        }

        /// <summary> 
        /// 주어진 섹션의 모든 설정 키를 반환합니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <returns>배열[키이름, 설정값]</returns>
        public string[,] GetKeyAll(string SectionName)
        {
            string[,] retAry = null;
            XmlNodeList xmlNodeItem = null;
            XmlNode xmlRoot = null;

            if (SectionName != string.Empty) xmlRoot = m_xmlDocument.SelectSingleNode("/xmlIni/Section[@name='" + SectionName + "']");
            else xmlRoot = m_xmlDocument.SelectSingleNode("/xmlIni/Section[@name='General']");
            if (xmlRoot != null)
            {
                xmlNodeItem = xmlRoot.SelectNodes("Key");
                if (xmlNodeItem != null)
                {
                    retAry = new string[xmlNodeItem.Count, 2];
                    int i = 0;
                    foreach (XmlNode xmlNode in xmlNodeItem)
                    {
                        retAry[i, 0] = xmlNode.Attributes["entry"].Value;
                        retAry[i, 1] = xmlNode.Attributes["value"].Value;
                        i++;
                    }
                }
            }
            xmlNodeItem = null;
            xmlRoot = null;
            return retAry;
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 반환합니다.
        /// </summary>
        /// <param name="KeyName">키 이름</param>
        /// <param name="DefaultValue">기본값</param>
        /// <returns></returns>
        public int GetKeyInt(string KeyName, int DefaultValue)
        {
            int returnValue = GetKeyInt(string.Empty, KeyName, DefaultValue);
            return returnValue;
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 반환합니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <param name="KeyName">키 이름</param>
        /// <param name="DefaultValue">기본값</param>
        /// <returns></returns>
        public int GetKeyInt(string SectionName, string KeyName, int DefaultValue)
        {
            int returnValue;

            string strValue = GetRegistryValue(SectionName, KeyName);
            if (String.Compare(strValue, "", false) == 0)
            {
                returnValue = DefaultValue;
            }
            else
            {
                try
                {
                    // Uses Visual Basic conversion rules, so text such as "12.6" is rounded rather
                    // than rejected.
                    returnValue = Conversions.ToInteger(strValue);
                }
                catch (Exception ex)
                {
                    // Unparseable text gives 0, not DefaultValue; only a missing or empty value
                    // gives DefaultValue.
                    returnValue = 0;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 반환합니다.
        /// </summary>
        /// <param name="KeyName">키 이름</param>
        /// <param name="DefaultValue">기본값</param>
        /// <returns></returns>
        public string GetKeyString(string KeyName, string DefaultValue)
        {
            string strReturn = GetKeyString(string.Empty, KeyName, DefaultValue);
            return strReturn;
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 반환합니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <param name="KeyName">키 이름</param>
        /// <param name="DefaultValue">기본값</param>
        /// <returns></returns>
        public string GetKeyString(string SectionName, string KeyName, string DefaultValue)
        {
            string returnValue = GetRegistryValue(SectionName, KeyName);
            if (String.Compare(returnValue, "", false) == 0)
            {
                returnValue = DefaultValue;
            }
            return returnValue;
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 설정합니다.
        /// </summary>
        /// <param name="KeyName">키 이름</param>
        /// <param name="Setting">설정값</param>
        public void SaveKeyInt(string KeyName, int Setting)
        {
            SaveKeyInt(string.Empty, KeyName, Setting);
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 설정합니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <param name="KeyName">키 이름</param>
        /// <param name="Setting">설정값</param>
        public void SaveKeyInt(string SectionName, string KeyName, int Setting)
        {
            // Stored as plain decimal text so that GetKeyInt can read it back.
            string tmpValue = Convert.ToString(Setting);
            SaveRegistryValue(SectionName, KeyName, tmpValue);
        }
			
			
        /// <summary>
        /// 주어진 섹션/키 조합 값을 설정합니다.
        /// </summary>
        /// <param name="KeyName">키 이름</param>
        /// <param name="Setting">설정값</param>
        public void SaveKeyString(string KeyName, string Setting)
        {
            SaveKeyString(string.Empty, KeyName, Setting);
        }

        /// <summary>
        /// 주어진 섹션/키 조합 값을 설정합니다.
        /// </summary>
        /// <param name="SectionName">섹션 이름</param>
        /// <param name="KeyName">키 이름</param>
        /// <param name="Setting">설정값</param>
        public void SaveKeyString(string SectionName, string KeyName, string Setting)
        {
            SaveRegistryValue(SectionName, KeyName, Setting);
        }


		private object tag;


		/// <summary>
		/// 이 레지스트리 설정에 대해서 추가정보를 가짐.
		/// </summary>
		public Object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
        
    }
}
