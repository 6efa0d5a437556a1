/*
 * Stores objects and single settings as XML files whose root element is named after a class and
 * whose children are Key elements with name, value and type attributes. SaveClassToXml and
 * SaveClassToXmlMemoryStream write each writable public property of an instance that way.
 * LoadClassFromXml and LoadClassFromXmlString rebuild an instance by creating the type named by
 * the root and setting matching properties from each Key's text. GetTypeFromString and
 * CustomConvertFromString turn the stored type and value text back into typed values.
 * LoadKeyInFile, SaveSpecificKey and AddKeyInFile each reopen a file for one key, falling back to
 * the path recorded by the last successful LoadClassFromXml. Most failures are logged through
 * HyTrace and reported as false or null rather than thrown.
 */
using System;
using System.Xml;
using System.IO;

using Cubicreator.UICore;
namespace Cubicreator.ThirdParty.Util
{
	public class HyXmlEditor
	{
		#region -  Private Property -
		/// <summary>
		/// AddKey refuses to add anything while this is null. Each save method and
		/// MakeDefaultXMLFile replace it.
		/// </summary>
		private XmlElement	m_RootNode	= null;
		/// <summary>
		/// New elements are created from this document. The save methods and MakeDefaultXMLFile
		/// swap in a fresh one, so nodes taken from an earlier document can no longer be appended
		/// to elements it creates.
		/// </summary>
		private XmlDocument m_Document	= null;
		/// <summary>
		/// Set only when LoadClassFromXml succeeds. The per-key file methods use it when they are
		/// given an empty file name.
		/// </summary>
		private string      m_LoadedFilePath = string.Empty;
		#endregion  
		#region -  Public Property -
		public string LoadedFilePath
		{
			get { return m_LoadedFilePath; }
			set { m_LoadedFilePath = value; }
		}
		public XmlElement RootNode
		{
			get { return m_RootNode; }
			set { m_RootNode = value; }
		}
		public XmlDocument Document
		{
			get { return m_Document; }
			set { m_Document = value; }
		}
		#endregion
		#region -  Constructor -
		public HyXmlEditor()
		{
			m_Document = new XmlDocument();
		}
		// Create New File
		public HyXmlEditor(string strRootNodeName)
		{
			m_Document = new XmlDocument();
			// The root element is created but not appended to m_Document, so it exists only as
			// RootNode.
			m_RootNode = m_Document.CreateElement(strRootNodeName);
		}

		#endregion
		#region -  Method -
		//
		// FindKeyByName
		//
		public XmlNode FindKeyByName(string strKeyName)
		{
			// Searches only the direct children of RootNode and returns the first whose name
			// attribute equals the key, compared case-sensitively. Returns null when RootNode is
			// unset or nothing matches.
			if (String.IsNullOrEmpty(strKeyName))
			{
				return null;
			}
			try
			{
				if (m_RootNode != null)
				{
					for (int i = 0; i < m_RootNode.ChildNodes.Count; i++)
					{
						XmlNode oNode = m_RootNode.ChildNodes[i];
						// A child without a name attribute makes the Value access throw, and the
						// catch below logs it and returns null, which ends the search early.
						if (oNode.Attributes["name"].Value == strKeyName)
						{
							return oNode;
						}
					}
				}
			}
			catch (Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::FindKeyByName =>Find Key Error: "+ ex.Message);
				return null;
			}
			return null;
		}
		//
		// AddKey
		//
		public bool AddKey(XmlNode parentKey,string strKeyName,object oDefaultValue)
		{
			// Unlike the other methods, empty arguments here throw instead of returning false.
			if (parentKey == null)
			{
				throw new Exception("HyXmlEditor::AddKey => empty parameter");
			}
			if (String.IsNullOrEmpty(strKeyName))
			{
				throw new Exception("HyXmlEditor::AddKey => empty parameter");
			}
			if (oDefaultValue == null)
			{
				throw new Exception("HyXmlEditor::AddKey => empty parameter");
			}

			try
			{
				// RootNode only gates the call; the new Key goes under parentKey. parentKey must
				// belong to m_Document, otherwise AppendChild throws and false is returned.
				if(m_RootNode != null)
				{
					XmlElement element = m_Document.CreateElement("Key");
					element.SetAttribute("name", strKeyName);
					element.SetAttribute("value", Convert.ToString(oDefaultValue));
					// The type text is the runtime type's full name. For example, 5 gives value
					// "5" and type "System.Int32", which GetTypeFromString resolves through
					// Type.GetType.
					element.SetAttribute("type",  Convert.ToString(oDefaultValue.GetType()));
						
					parentKey.AppendChild(element);
					return true;
				}
				return false;
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::AddKey => Add key :" + ex.Message);
				return false;
			}
		}
		//
		// RemoveKey
		//
		public bool RemoveKey(XmlNode parentKey, string strKeyName)
		{
			if (parentKey == null)
			{
				return false;
			}
			if(String.IsNullOrEmpty(strKeyName))
			{
				return false;;
			}
			try
			{
				// Removes only the first direct child with a matching name and returns at once, so
				// the cached count is never used after ChildNodes shrinks. Any further keys with
				// the same name remain.
				int iCount = parentKey.ChildNodes.Count;
				for (int i = 0; i < iCount; i++)
				{
					XmlNode oNode = parentKey.ChildNodes[i];
					if(oNode.Attributes["name"].Value == strKeyName)
					{
						parentKey.RemoveChild(oNode);
						return true;
					}
				}
				return false;
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::RemoveKey => RemoveKey Error : " + ex.Message);
				return false;
			}
		}
		//
		// SaveClassToXml
		//
		public bool SaveClassToXml(object classInstance,string strDestinationFilePath)
		{
			if (String.IsNullOrEmpty(strDestinationFilePath))
			{
				return false;
			}
			if (classInstance == null)
			{
				return false;
			}

			try
			{	
				// The root element takes the unqualified type name. LoadClassFromXml prefixes
				// "Cubicreator.UICore." to it, so only classes in that namespace can be read back.
				Type type = classInstance.GetType();

				// Replacing m_Document and m_RootNode detaches any RootNode a caller obtained
				// earlier from this editor.
				m_Document = new XmlDocument();
				m_RootNode	= m_Document.CreateElement(type.Name);

				foreach(System.Reflection.PropertyInfo p in type.GetProperties())
				{
					// Read-only properties are skipped, since the load side could not assign them.
					// Each value is written with Convert.ToString together with the full name of
					// the declared property type.
					if(p.CanWrite)
					{
						XmlElement element	 = m_Document.CreateElement("Key");	
						element.SetAttribute("name", p.Name);
						element.SetAttribute("value", Convert.ToString(p.GetValue(classInstance, null)));
						element.SetAttribute("type", Convert.ToString(p.PropertyType.ToString()));

						m_RootNode.AppendChild(element);
					}
				}
				// The root is appended only after its children are built, and Save overwrites any
				// existing destination file.
				m_Document.AppendChild(m_RootNode);
				m_Document.Save(strDestinationFilePath);
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::SaveClassToXml => xml save error : " + ex.Message);
				return false;
			}
			return true;
		}
		//
		// LoadClassFromXml
		//
		public object LoadClassFromXml(string strFilePath, XmlBasePropertyType optionType)
		{
			if (String.IsNullOrEmpty(strFilePath))
			{
				return null;
			}
			try
			{
				XmlDocument doc             = new XmlDocument();
				// With no resolver, external DTDs and entities named in the file are not fetched
				// while loading.
				doc.XmlResolver             = null;
				doc.Load(strFilePath);

				XmlNode     rootNode        = doc.DocumentElement;
				XmlNodeList keyList         = rootNode.ChildNodes;
				string  strClassNamespace   = "Cubicreator.UICore.";
				string  strClassName        = rootNode.Name;

				// Type.GetType returns null for a name it cannot resolve, and
				// Activator.CreateInstance then throws, so an unknown root name yields null. The
				// type also needs a public parameterless constructor.
				Type    dynamicObjectType   = Type.GetType(strClassNamespace + strClassName);
				Object  resultObject        = Activator.CreateInstance(dynamicObjectType);

				// For HyVersionInfo the created object must be a HyReleaseHistoryItem; otherwise
				// the cast throws and the load returns null.
				switch (optionType)
				{
					case XmlBasePropertyType.HyVersionInfo:
						resultObject = (HyReleaseHistoryItem)resultObject;
						break;
				}

				// Each Key is compared with every public property by exact name. Keys without a
				// matching property are ignored, and properties without a key keep their
				// constructor values.
				for (int i = 0; i < keyList.Count; i++)
				{               
					foreach (System.Reflection.PropertyInfo p in resultObject.GetType().GetProperties())
					{
						if (p.Name == keyList.Item(i).Attributes["name"].Value)
						{
							Type inputType = GetTypeFromString(keyList.Item(i).Attributes["type"].Value);
							
							// Enums are parsed from the name Convert.ToString wrote, fLimit and
							// nLimit from "min:max" text, and everything else through
							// Convert.ChangeType. Any conversion that throws aborts the whole load
							// with null.
							if (inputType.IsGenericTypeDefinition == false)
							{
								if (inputType.IsEnum == true)
								{
									p.SetValue(resultObject, Enum.Parse(inputType, keyList.Item(i).Attributes["value"].Value), null);                            
								}
								else if (inputType == typeof(fLimit) || inputType == typeof(nLimit))
								{
									object customValue = CustomConvertFromString(inputType, keyList.Item(i).Attributes["value"].Value);
									if (customValue != null)
									{
										p.SetValue(resultObject, customValue, null);
									}
								}
								else
								{
									p.SetValue(resultObject, Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType), null);
								}
							}
							else
							{
								p.SetValue(resultObject, Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType), null);
							}
						}
					}
				}
				// Recorded only on success, so LoadKeyInFile, SaveSpecificKey and AddKeyInFile can
				// default to this file.
				LoadedFilePath = strFilePath;
				return resultObject;
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::LoadClassFromXml => xml load error : " + ex.Message);
				return null;
			}
		}
		//
		// CustomConvertFromString
		//
		private object CustomConvertFromString(Type type, string strValue)
		{
			// Stays null for any type other than fLimit and nLimit.
			object resultValue = null;
		
			// fLimit으로 캐스팅 해야하는 경우. ex) 40:50 
        	if (type == typeof(fLimit))
            {
				string[] arrValue = strValue.Split(new Char[] { ':' });
				float fMin = 0;
				float fMax = 0;
				// Fields after the second are ignored. With fewer than two fields both bounds stay
				// 0, and a field that fails to parse leaves its bound at 0. For example, "2:8"
				// gives (2, 8), "2" gives (0, 0) and "x:8" gives (0, 8).
				if (arrValue.Length > 1)
				{
					float.TryParse(arrValue[0], out fMin);
					float.TryParse(arrValue[1], out fMax);
				}

				resultValue = new fLimit(fMin,fMax);
            }
            // nLimit으로 캐스팅 해야하는 경우.
            else if (type == typeof(nLimit))
            {
				string[] arrValue = strValue.Split(new Char[] { ':' });
				int nMin = 0;
				int nMax = 0;
				// Same rules as fLimit: "10:20" gives (10, 20) and "10" gives (0, 0).
				if (arrValue.Length > 1)
				{
					int.TryParse(arrValue[0], out nMin);
					int.TryParse(arrValue[1], out nMax);
				}
				resultValue = new nLimit(nMin, nMax);
			}

			return resultValue;
		}
		//
		// LoadClassFromXmlString
		//
		public object LoadClassFromXmlString(string strXML, XmlBasePropertyType optionType)
		{
			// Rebuilds an object the same way as LoadClassFromXml but from XML text. There is no
			// fLimit or nLimit case and LoadedFilePath is not recorded; malformed text is caught
			// and returns null.
			try
			{
				XmlDocument doc             = new XmlDocument();
				doc.XmlResolver             = null;
				doc.LoadXml(strXML);

				XmlNode     rootNode        = doc.DocumentElement;
				XmlNodeList keyList         = rootNode.ChildNodes;
				string      strClassNamespace   = "Cubicreator.UICore.";
				string      strClassName        = rootNode.Name;
				
				Type dynamicObjectType      = Type.GetType(strClassNamespace + strClassName);
				Object resultObject            = Activator.CreateInstance(dynamicObjectType);

				switch (optionType)
				{
					case XmlBasePropertyType.HyVersionInfo:
						resultObject = (HyReleaseHistoryItem)resultObject;
						break;
				}
				for (int i = 0; i < keyList.Count; i++)
				{               
					foreach (System.Reflection.PropertyInfo p in resultObject.GetType().GetProperties())
					{
						if (p.Name == keyList.Item(i).Attributes["name"].Value)
						{
							Type inputType = GetTypeFromString(keyList.Item(i).Attributes["type"].Value);
							
							if (inputType.IsGenericTypeDefinition == false)
							{
								if (inputType.IsEnum == true)
								{
									p.SetValue(resultObject, Enum.Parse(inputType, keyList.Item(i).Attributes["value"].Value), null);
								}
								else
								{
									p.SetValue(resultObject, Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType), null);
								}
							}
							else
							{
								p.SetValue(resultObject, Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType), null);
							}
						}
					}
				}
				return resultObject;
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::LoadClassFromXml => xml load error : " + ex.Message);
				return null;
			}
		}
		//
		// SaveClassToXmlMemoryStream
		//
		public bool SaveClassToXmlMemoryStream(object classInstance, ref byte[] arbtData)
		{
			// Builds the same document as SaveClassToXml, also replacing m_Document and
			// m_RootNode, and returns the serialized bytes. arbtData is assigned only when
			// serialization succeeds.
			if (classInstance == null)
			{
				return false;
			}
			MemoryStream mStream = null;

			try
			{	
				Type type = classInstance.GetType();

				m_Document  = new XmlDocument();
				m_RootNode	= m_Document.CreateElement(type.Name);

				foreach(System.Reflection.PropertyInfo p in type.GetProperties())
				{
					if(p.CanWrite)
					{
						XmlElement element	 = m_Document.CreateElement("Key");	
						element.SetAttribute("name", p.Name);
						element.SetAttribute("value", Convert.ToString(p.GetValue(classInstance, null)));
						element.SetAttribute("type", Convert.ToString(p.PropertyType.ToString()));

						m_RootNode.AppendChild(element);
					}
				}
				m_Document.AppendChild(m_RootNode);

				mStream = new MemoryStream();
				m_Document.Save(mStream);
				mStream.Flush();
				mStream.Position = 0;

				arbtData = mStream.ToArray();
				mStream.Close();
			}
			catch(Exception ex)
			{
				// The stream is null here if the failure happened before it was created.
				if (mStream != null)
				{
					mStream.Close();
				}
				HyTrace.WriteLineError("HyXmlEditor::SaveClassToXml => xml save error : " + ex.Message);
				return false;
			}
			return true;
		}
		//
		// GetTypeFromString
		//
		private Type GetTypeFromString(string strTypeName)
		{
			// Matching uses the lowercased name, so "Int32" and "int32" both map to int. Any other
			// text, such as "System.Int32" from the save methods, goes to Type.GetType unchanged;
			// that returns null when it cannot resolve the name, and the caller's next member
			// access then throws.
			Type resultType = null;

			// A null name throws here. Every caller calls this inside its try block, so that
			// becomes false or null.
			switch (strTypeName.ToLower())
			{
				case "bool":    
				case "boolean":
					resultType = typeof(bool);
					break;
				case "byte":
					resultType = typeof(byte);
					break;
				case "short":
					resultType = typeof(short);
					break;
				case "int":
					resultType = typeof(int);
					break;
				case "double":
					resultType = typeof(double);
					break;
				case "long":
					resultType = typeof(long);
					break;
				case "single":
					resultType = typeof(float);
					break;
				case "float":
					resultType = typeof(float);
					break;
				case "int16":
					resultType = typeof(Int16);
					break;
				case "int32":
					resultType = typeof(Int32);
					break;
				case "int64":
					resultType = typeof(Int64);
					break;
				case "decimal":
					resultType = typeof(Decimal);
					break;
				case "string":
					resultType = typeof(String);
					break;      

				default:
					resultType = Type.GetType(strTypeName);
					break;
			}
			return resultType;
		}
		//
		// LoadKeyInFile
		//
		public bool LoadKeyInFile(string strFileName, string strKeyName, ref object value)
		{
			// An empty file name falls back to LoadedFilePath.
			if (String.IsNullOrEmpty(strFileName))
			{
				if (!String.IsNullOrEmpty(LoadedFilePath))
				{
				    strFileName = LoadedFilePath;
				}
				else
				{
					return false;
				}
			}
			if (String.IsNullOrEmpty(strKeyName))
			{
				return false;
			}
			// A missing file reaches the caller as an exception, not as false.
			if (File.Exists(strFileName) == false)
			{
				throw new Exception("HyXmlEditor::LoadKeyInFile =>File Not Found");
			}

			try
			{
				XmlDocument doc     = new XmlDocument();
				doc.XmlResolver     = null;
				doc.Load(strFileName);

				XmlNode     rootNode= doc.DocumentElement;
				XmlNodeList keyList = rootNode.ChildNodes;

				// Stops at the first matching key. If no key matches, value is left untouched and
				// the method still returns true.
				for (int i = 0; i < keyList.Count; i++)
				{
					if (keyList[i].Attributes["name"].Value == strKeyName)
					{
						// Uses the same conversion rules as LoadClassFromXml but without the
						// fLimit and nLimit case. For example, value "3" with type "System.Int32"
						// sets value to the int 3.
						Type inputType = GetTypeFromString(keyList.Item(i).Attributes["type"].Value);
						if (inputType.IsGenericTypeDefinition == false)
						{
							if (inputType.IsEnum == true)
							{
								value = Enum.Parse(inputType, keyList.Item(i).Attributes["value"].Value);
								break;
							}
							else
							{
								value = Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType);
								break;
							}
						}
						else
						{
							value = Convert.ChangeType(keyList.Item(i).Attributes["value"].Value, inputType);
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::LoadKeyInFile =>" + ex.Message);
				return false;
			}
			return true;
		}
		//
		// SaveSpecificKey
		//
		public bool SaveSpecificKey(string strFileName, string strKeyName, object oValue)
		{	
			if (String.IsNullOrEmpty(strFileName))
			{
				if (!String.IsNullOrEmpty(LoadedFilePath))
				{
					strFileName = LoadedFilePath;
				}
				else
				{
					return false;
				}
			}
			if (String.IsNullOrEmpty(strKeyName))
			{
				return false;
			}
			if (oValue == null)
			{
				return false;
			}
			if (File.Exists(strFileName) == false)
			{
				throw new Exception("HyXmlEditor::SaveSpecificKey =>File Not Found");
			}

			try
			{
				XmlDocument doc     = new XmlDocument();
				doc.XmlResolver     = null;
				doc.Load(strFileName);

				XmlNode     rootNode= doc.DocumentElement;
				XmlNodeList keyList = rootNode.ChildNodes;
			
				// Updates every key with this name and leaves its type attribute unchanged. The
				// file is rewritten and true returned even when no key matched.
				for (int i = 0; i < keyList.Count; i++)
				{
					if (keyList[i].Attributes["name"].Value == strKeyName)
					{
                        keyList[i].Attributes["value"].Value = Convert.ToString(oValue);
					}
				}

				doc.Save(strFileName);
			}
			catch(Exception ex)
			{
                HyTrace.WriteLineError("HyXmlEditor::SaveSpecificKey => option save failed:" + ex.ToString());
				return false;
			}
			return true;
		}
		//
		// AddKeyInFile
		//
		public bool AddKeyInFile(string strFileName, string strKeyName, object oValue, string strClassName)
		{
			if (String.IsNullOrEmpty(strFileName))
			{
				if (!String.IsNullOrEmpty(LoadedFilePath))
				{
					strFileName = LoadedFilePath;
				}
				else
				{
					return false;
				}
			}
			if (String.IsNullOrEmpty(strKeyName))
			{
				return false;
			}
			if (oValue == null)
			{
				return false;
			}
			// A missing file is first created with an empty root named strClassName, which also
			// replaces m_Document and m_RootNode.
			if (File.Exists(strFileName) == false)
			{
				if(!MakeDefaultXMLFile(strFileName, strClassName))
					throw new Exception("HyXmlEditor::AddKeyInFile => can't create xml file");
			}
			try
			{
				XmlDocument oDoc   = new XmlDocument();
				oDoc.XmlResolver   = null;
				oDoc.Load(strFileName);

				XmlNode     rootNode= oDoc.DocumentElement;
				XmlNodeList keyList = rootNode.ChildNodes;
				bool        bHasKey = false;
				// Every existing key with this name gets both value and type rewritten; for
				// example, true writes "True" and "System.Boolean". A new Key is appended to the
				// root only when none exists.
				for (int i = 0; i < keyList.Count; i++)
				{
					if (keyList[i].Attributes["name"].Value == strKeyName)
					{
						keyList[i].Attributes["value"].Value = Convert.ToString(oValue);
						keyList[i].Attributes["type"].Value  = Convert.ToString(oValue.GetType());
						bHasKey = true;
					}
				}
				if (bHasKey == false)
				{
					XmlElement element = oDoc.CreateElement("Key");
					element.SetAttribute("name", strKeyName);
					element.SetAttribute("value", Convert.ToString(oValue));
					element.SetAttribute("type",  Convert.ToString(oValue.GetType()));

					rootNode.AppendChild(element);
					// Both branches save, so the file is rewritten either way.
					oDoc.Save(strFileName);
				}
				else
				{
					oDoc.Save(strFileName);
				}
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::AddKeyInFile =>" + ex.Message);
				return false;
			}
			return true;
		}
		//
		// MakeDefaultXMLFile
		//
		private bool MakeDefaultXMLFile(string strFileName, string strClassName)
		{
			try
			{
				// Leaves the saved document, holding only an empty root element, as this editor's
				// Document and RootNode. Returns false if creating the element or saving fails.
				m_Document		= new XmlDocument();
				m_RootNode		= m_Document.CreateElement(strClassName);
				m_Document.AppendChild(m_RootNode);
				m_Document.Save(strFileName);
			}
			catch(Exception ex)
			{
				HyTrace.WriteLineError("HyXmlEditor::MakeDefaultXMLFile =>" + ex.Message);
				return false;
			}
			return true;
		}
		#endregion
	}
}
