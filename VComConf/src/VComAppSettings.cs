using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using IRemoteConsole;

namespace VComConf
{
	class VComAppSettings
	{
		// -------------------------------------------------------
		// VARIABLES
		// -------------------------------------------------------
		const string CONF_FILE_EXT = "conf";
		// -------------------------------------------------------
		public XmlDocument xmlData;
		// -------------------------------------------------------
		public bool fIsChanged;
		// -------------------------------------------------------
		public string tFilename = "";
		// -------------------------------------------------------
		// PUBLIC METHODS
		// -------------------------------------------------------
		public VComAppSettings()
		{
			// The document starts with no root, so until a Load call ComCount is 0 and
			// ForceAttribute creates nothing.
			this.xmlData = new XmlDocument();
		}
		// -------------------------------------------------------
		public void Load()
		{
			// If the startup folder holds no .conf file, indexing the empty result throws, and the
			// catch below falls back to a default document; with several files, the first one
			// returned is used.
			try
			{
				this.xmlData = new XmlDocument();

				// Searches for the first configuration file
				tFilename = Directory.GetFiles(Application.StartupPath, "*." + VComAppSettings.CONF_FILE_EXT)[0];

				xmlData.Load(tFilename);
				// A well-formed file without a vcom root element is treated like an unreadable
				// one.
				if (xmlData.SelectSingleNode("vcom") == null)
					throw new Exception("<vcom> root tag is missing.");

				// The document was just read from disk, so nothing is pending.
				fIsChanged = false;
			}
			catch(Exception ec)
			{
				MessageBox.Show("Configuration file could not be loaded: " + ec.Message + "\n\nDefault values will be used.", "Error loading configuration file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The fallback path decides where the next parameterless Save writes.
                tFilename = Application.StartupPath + "\\settings.conf";

                this.xmlData = new XmlDocument();
				// The default document has only the declaration and an empty vcom root;
				// configuration and app are added later by ForceAttribute when a global setting is
				// read or written.
				this.xmlData.AppendChild(xmlData.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, ""));
				this.xmlData.AppendChild(xmlData.CreateElement("vcom"));
			}
		}
		// -------------------------------------------------------
		public void Load(string pPathToConfigFile)
		{
			try
			{
				this.xmlData = new XmlDocument();
				// The path is stored before loading, but the catch below replaces it with
				// settings.conf if loading fails.
				tFilename = pPathToConfigFile;

				xmlData.Load(tFilename);
				if(xmlData.SelectSingleNode("vcom") == null)
					throw new Exception("<vcom> root tag is missing.");

				// Unlike the other Load overloads, a successful load from an explicit path leaves
				// the settings marked as changed.
				fIsChanged = true;
			}
			catch(Exception ec)
			{
				MessageBox.Show("Configuration file could not be loaded: " + ec.Message + "\n\nDefault values will be used.", "Error loading configuration file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tFilename = Application.StartupPath + "\\settings.conf";

                this.xmlData = new XmlDocument();
				this.xmlData.AppendChild(xmlData.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, ""));
				this.xmlData.AppendChild(xmlData.CreateElement("vcom"));
			}
		}
		// -------------------------------------------------------
		public void Load(IRemoteConsole.IRemoteConsole _remRef)
		{
			try
			{
				// The remote document gets a local default path, so a later parameterless Save
				// writes it to new.conf in the startup folder; this path is set even if the fetch
				// below fails.
				tFilename = Application.StartupPath + "\\new.conf";
				// LoadXml replaces the current content; unlike the file loads there is no check
				// for a vcom root and no fallback document, and any failure goes to the caller.
				this.xmlData.LoadXml(_remRef.r_readConfigFile());

				fIsChanged = false;
			}
			catch(Exception ec)
			{
				throw ec;
			}
		}
		// -------------------------------------------------------
		public bool Save()
		{
			// An empty string means every port name and id is distinct.
			string tNotUnique = CheckUnique();
			if (tNotUnique.Length > 0)
			{
				// Yes saves anyway; No and Cancel both return false and leave the file and
				// fIsChanged untouched.
				DialogResult siUserDecides = MessageBox.Show("Not all COM names or IDs are unique.\n" + tNotUnique + "\n\nDo you still want to save?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (siUserDecides == DialogResult.Yes)
				{
					xmlData.Save(tFilename);
					fIsChanged = false;
					return true;
				}
				else if (siUserDecides == DialogResult.No)
				{
					return false;
				}
				else if (siUserDecides == DialogResult.Cancel)
				{
					return false;
				}
			}
			// Errors from writing the file are not caught here and reach the caller with
			// fIsChanged still set.
			xmlData.Save(tFilename);
			fIsChanged = false;
			return true;
		}
		// -------------------------------------------------------
		public bool Save(string tFilename)
		{
			// The new path is kept even when the user declines in Save() and nothing is written.
			this.tFilename = tFilename;
			return Save();
		}
		// -------------------------------------------------------
		public bool Save(IRemoteConsole.IRemoteConsole _remRef)
		{
			try
			{
				// Same uniqueness prompt as Save(), but the whole document is sent to the remote
				// side as one XML string instead of being written to a file.
				string tNotUnique = CheckUnique();
				if (tNotUnique.Length > 0)
				{
					DialogResult siUserDecides = MessageBox.Show("Not all COM names or IDs are unique.\n" + tNotUnique + "\n\nDo you still want to save?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (siUserDecides == DialogResult.Yes)
					{
						_remRef.r_writeConfigFile(xmlData.OuterXml);
						fIsChanged = false;
						return true;
					}
					else if (siUserDecides == DialogResult.No)
					{
						return false;
					}
					else if (siUserDecides == DialogResult.Cancel)
					{
						return false;
					}
				}
				_remRef.r_writeConfigFile(xmlData.OuterXml);
			}
			catch(Exception ec)
			{
				// Failures of the remote call reach the caller, and fIsChanged keeps its previous
				// value.
				throw ec;
			}
			fIsChanged = false;
			return true;
		}
		// -------------------------------------------------------
		public string CheckUnique()
		{
			// Builds a list of "\n\t" + name entries, one for each port name involved in a clash,
			// by comparing every pair of ports with j < i.
			string tResult = "";
			for(int i = 0; i < ComCount; ++i)
				for(int j = 0; j < i; ++j)
				{
					// Names and ids are read through GetAttributeValue, so a port missing either
					// attribute gets it created as empty, and two such ports count as duplicates.
					if (Get_com_name(i) == Get_com_name(j)) // Compares com_name
						if (!(tResult + "\n").Contains("\n\t" + Get_com_name(i) + "\n"))
							tResult += "\n\t" + Get_com_name(i);
					// For a duplicate id, the name of the later port i is listed, not the id. The
					// Contains test appends "\n" to tResult so the last entry also matches and
					// each name appears once: for names A, B, A with ids 1, 2, 1, pair (2,0)
					// matches on both and the result is just "\n\tA".
					if (Get_com_id(i) == Get_com_id(j)) // Compares com_id
						if (!(tResult + "\n").Contains("\n\t" + Get_com_name(i) + "\n"))
							tResult += "\n\t" + Get_com_name(i);
				}
			return tResult;
		}
		// -------------------------------------------------------
		// PRIVATE METHODS
		// -------------------------------------------------------
		string GetAttributeValue(string xPath, string tDefaultValue)
		{
			string tValue = "";
			try
			{
				// Reading a missing attribute creates it with tDefaultValue without setting
				// fIsChanged, so the value returned is then that default.
				ForceAttribute(xPath, tDefaultValue);
				tValue = xmlData.SelectSingleNode(xPath).Value;
			}
			catch (Exception)
			{
				// Any failure, such as a document with no root where nothing can be created,
				// yields an empty string instead of an exception.
				tValue = "";
			}
			return tValue;
		}
		// -------------------------------------------------------
		void SetAttributeValue(string xPath, string tNewValue)
		{
			// ForceAttribute already writes tNewValue when the attribute is new; the assignment
			// below covers an attribute that existed.
			ForceAttribute(xPath, tNewValue);
			xmlData.SelectSingleNode(xPath).Value = tNewValue;
			// Every set counts as a change, even when the stored value is the same.
			fIsChanged = true;
		}
		// -------------------------------------------------------
		void ForceAttribute(string xPath, string tDefaultValue)
		{
			string tAttribute = "";
			// Only a path whose last step is attribute::name gets an attribute; other paths just
			// make sure the element chain exists.
			if (xPath.Contains("attribute::"))
			{
				// Splits "vcom/configuration/app/attribute::tcp_listen_port" into the attribute
				// name "tcp_listen_port" and the element path "vcom/configuration/app"; the -1
				// drops the "/" before "attribute::".
				tAttribute = xPath.Substring(xPath.IndexOf("attribute::")).Replace("attribute::", "");
				xPath = xPath.Substring(0, xPath.IndexOf("attribute::") - 1);
			}
			XmlElement tMyElement = (XmlElement)xmlData.SelectSingleNode(xPath);
			if (tMyElement == null)
			{
				// A missing element is built from its parent down: in a document holding only
				// <vcom/>, vcom/configuration/app recurses to vcom/configuration, which appends
				// configuration to vcom, and then app is appended to it. A path with no "/" makes
				// Substring throw.
				string tParentPath = xPath.Substring(0, xPath.LastIndexOf("/"));
				string tMyNodeName = xPath.Substring(xPath.LastIndexOf("/") + 1);
				// The recursion stops when the parent path is a single name, so the root element
				// itself is never created here.
				if (tParentPath.Contains("/"))
				    ForceAttribute(tParentPath, tDefaultValue);
				// On a document with no content nothing is appended, tMyElement stays null and the
				// attribute step below is skipped.
				if (xmlData.InnerXml.Length > 0)
					tMyElement = (XmlElement)xmlData.SelectSingleNode(tParentPath).AppendChild(xmlData.CreateElement(tMyNodeName));
			}
			if (tAttribute != "" && tMyElement != null)
			{
				XmlAttribute xAttribute = (XmlAttribute)tMyElement.Attributes.GetNamedItem(tAttribute);
				// An existing attribute keeps its value; only a newly created one gets
				// tDefaultValue.
				if (xAttribute == null)
				{
					xAttribute = xmlData.CreateAttribute(tAttribute);
					tMyElement.Attributes.SetNamedItem(xAttribute);
					xAttribute.Value = tDefaultValue;
				}
			}
		}
		// -------------------------------------------------------
		// COM VARIABLES GET&SET
		// -------------------------------------------------------
		public int ComCount
		{
			get
			{
				return xmlData.SelectNodes("vcom/configuration/port").Count;
			}
		}
		// -------------------------------------------------------
		public int AddCom()
		{
			// The new port is an empty element appended last, so its index is ComCount - 1; this
			// needs an existing vcom/configuration element.
			xmlData.SelectSingleNode("vcom/configuration").AppendChild(xmlData.CreateElement("port"));
			return (ComCount - 1);
		}
		// -------------------------------------------------------
		public void DeleteCom(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			// XPath positions start at 1, so index 0 selects port[1]; ports after the removed one
			// move down by one index.
			XmlNode xNodeComPort = xmlData.SelectSingleNode("vcom/configuration/port[" + (index + 1) + "]");
			xNodeComPort.ParentNode.RemoveChild(xNodeComPort);
			fIsChanged = true;
		}
		// -------------------------------------------------------
		// GLOBAL VARIABLES GET&SET
		// -------------------------------------------------------
		public string tcp_listen_port
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::tcp_listen_port", "");
			}
			set
			{
				// An empty string skips the check and is stored as is.
				if (value != "")
				{
					try
					{
						// Non-numeric text, a number too large for int, or a value outside
						// 0..65535 such as 70000 is rethrown as "Invalid value" with the original
						// as inner exception, and the document is left unchanged.
						int tcp_listen_port_int = int.Parse(value);
						if ((tcp_listen_port_int < 0) || (tcp_listen_port_int > 65535))
							throw new Exception("Boundary violation");
					}
					catch (Exception ec)
					{
						throw new Exception("Invalid value", ec);
					}
				}
				SetAttributeValue("vcom/configuration/app/attribute::tcp_listen_port", value);
			}
		}
		// -------------------------------------------------------
		public string udp_listen_port
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::udp_listen_port", "");
			}
			set
			{
				if (value != "")
				{
					try
					{
						// Same check and empty-string rule as tcp_listen_port.
						int udp_listen_port_int = int.Parse(value);
						if ((udp_listen_port_int < 0) || (udp_listen_port_int > 65535))
							throw new Exception("Boundary violation");
					}
					catch (Exception ec)
					{
						throw new Exception("Invalid value", ec);
					}
				}
				SetAttributeValue("vcom/configuration/app/attribute::udp_listen_port", value);
			}
		}
		// -------------------------------------------------------
		public string remoting_port
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::remoting_port", "");
			}
			set
			{
				if (value != "")
				{
					try
					{
						// Same check and empty-string rule as tcp_listen_port.
						int remoting_port_int = int.Parse(value);
						if ((remoting_port_int < 0) || (remoting_port_int > 65535))
							throw new Exception("Boundary violation");
					}
					catch (Exception ec)
					{
						throw new Exception("Invalid value", ec);
					}
				}
				SetAttributeValue("vcom/configuration/app/attribute::remoting_port", value);
			}
		}
		// -------------------------------------------------------
		public string app_code
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::app_code", "");
			}
			set
			{
				SetAttributeValue("vcom/configuration/app/attribute::app_code", value);
			}
		}
		// -------------------------------------------------------
		public string udp_check
		{
			get
			{
				// There is no setter, but reading still creates the attribute as empty if it is
				// missing.
				return GetAttributeValue("vcom/configuration/app/attribute::udp_check", "");
			}
		}
		// -------------------------------------------------------
		public string magic_key
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::magic_key", "");
			}
			set
			{
				SetAttributeValue("vcom/configuration/app/attribute::magic_key", value);
			}
		}
		// -------------------------------------------------------
		public string MAX_TCPREC_BUFFER
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::MAX_TCPREC_BUFFER", "");
			}
			set
			{
				// Stored without validation, unlike the port settings.
				SetAttributeValue("vcom/configuration/app/attribute::MAX_TCPREC_BUFFER", value);
			}
		}
		// -------------------------------------------------------
		public string MAX_RSREC_BUFFER
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::MAX_RSREC_BUFFER", "");
			}
			set
			{
				SetAttributeValue("vcom/configuration/app/attribute::MAX_RSREC_BUFFER", value);
			}
		}
		// -------------------------------------------------------
		public string SerialReadDelay
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::SerialReadDelay", "");
			}
			set
			{
				SetAttributeValue("vcom/configuration/app/attribute::SerialReadDelay", value);
			}
		}
		// -------------------------------------------------------
		public string TcpReadDelay
		{
			get
			{
				return GetAttributeValue("vcom/configuration/app/attribute::TcpReadDelay", "");
			}
			set
			{
				SetAttributeValue("vcom/configuration/app/attribute::TcpReadDelay", value);
			}
		}
		// -------------------------------------------------------
		// COM VARIABLES GET&SET
		// -------------------------------------------------------
		public string Get_com_name(int index)
		{
			// Valid indexes run from 0 to ComCount - 1; with no ports every index throws.
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::name", "");
		}
		// -------------------------------------------------------
		public void Set_com_name(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::name", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_id(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::id", "");
		}
		// -------------------------------------------------------
		public void Set_com_id(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::id", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_autodial(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::autodial", "");
		}
		// -------------------------------------------------------
		public void Set_com_autodial(int index, string tNewValue)
		{
			// Normalises "host:port" values before storing. The host is the text before the first
			// ":" with double quotes turned into single quotes, and every ":" is stripped from the
			// rest: "srv:8080" stays "srv:8080", while "srv:", "srv:abc", "srv:0" and "a:b:80"
			// (rest "b80") all become "false".
			if (tNewValue != "false" && tNewValue != "" && tNewValue.Contains(":"))
			{
				string tURL_IP = tNewValue.Substring(0, tNewValue.IndexOf(":"));
				tURL_IP = tURL_IP.Replace('"', '\'');
				string tPort = tNewValue.Substring(tNewValue.IndexOf(":"));
				tPort = tPort.Replace(":", "");
				int tPortInt = 0;
				if (tPort.Length > 0)
					int.TryParse(tPort, out tPortInt);
				if (tPortInt == 0)
					tNewValue = "false";
				else
					tNewValue = tURL_IP + ":" + tPort;
			}
			// A value without ":" is stored unchanged, except that an empty value becomes "false".
			if (tNewValue == "")
				tNewValue = "false";
			// The value is normalised before the index is checked, so a bad index still throws and
			// nothing is stored.
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::autodial", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_keepalive(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::keepalive", "");
		}
		// -------------------------------------------------------
		public void Set_com_keepalive(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::keepalive", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_leasedline(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::leasedline", "");
		}
		// -------------------------------------------------------
		public void Set_com_leasedline(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::leasedline", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_connonclosedport(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::connonclosedport", "");
		}
		// -------------------------------------------------------
		public void Set_com_connonclosedport(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::connonclosedport", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_disconnonclosedport(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::disconnonclosedport", "");
		}
		// -------------------------------------------------------
		public void Set_com_disconnonclosedport(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::disconnonclosedport", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_keeptcpwhenconnected(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::keeptcpwhenconnected", "");
		}
		// -------------------------------------------------------
		public void Set_com_keeptcpwhenconnected(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::keeptcpwhenconnected", tNewValue);
		}
		// -------------------------------------------------------
		public string Get_com_cmdmonincomingconn(int index)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			return GetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::cmdmonincomingconn", "");
		}
		// -------------------------------------------------------
		public void Set_com_cmdmonincomingconn(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount - 1)
				throw new Exception("No COM port of such index (" + index + ")");
			SetAttributeValue("vcom/configuration/port[" + (index + 1) + "]/attribute::cmdmonincomingconn", tNewValue);
		}

	}
}
