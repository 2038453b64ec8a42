/*
 * Reads and edits the server's XML configuration file, VcomServer.conf, taken from the application
 * start-up directory. Load parses the file and rejects it unless it has a vcom root and at least
 * one vcom/configuration/port element, and every accessor expects the document that Load produces.
 * App-wide settings are string attributes on vcom/configuration/app. Per-port settings are
 * attributes on the n-th port element, addressed by a zero-based index. Each attribute read and
 * write goes through ForceAttribute, which first creates a missing element or attribute in memory.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System;
using System.Reflection;

using log4net;

namespace VCOM_Server
{
	/// <summary>
	/// Each instance holds its own XmlDocument, so separate instances loaded from the same file do
	/// not see each other's unsaved edits.
	/// </summary>
	class VComAppSettings
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string CONF_FILE_EXT = "conf";
        
		// Das Konfigurationsdokument im XML-Format, kann feld-basiert verändert werden.
		public XmlDocument xmlData;
		/// <summary>
		/// Set to true by SetAttributeValue and DeleteCom and cleared by Load; attributes created
		/// while reading and ports added by AddCom leave it unchanged.
		/// </summary>
		public bool fIsChanged;
		/// <summary>
		/// Full path of the loaded file, filled in by Load.
		/// </summary>
		public string tFilename = "";

		public VComAppSettings()
		{
			xmlData = new XmlDocument();
		}

		public void Load()
		{
			try
			{
				// A fresh document replaces the current one, so in-memory edits made before a
				// reload are discarded.
				xmlData = new XmlDocument();
				// With no resolver, external resources the file refers to, such as a DTD or
				// external entities, are not fetched while loading.
				xmlData.XmlResolver = null;
                // If no file matches, indexing [0] throws, and the catch below reports it like any
                // other load error.
                tFilename = Directory.GetFiles(Application.StartupPath, "VcomServer.conf")[0];
                xmlData.Load(tFilename);
				// Both structure checks run before fIsChanged is cleared, so a file without a vcom
				// root or without any port element fails Load just like a parse error.
				if (xmlData.SelectSingleNode("vcom") == null)
				{
					throw new Exception("<vcom> root tag is missing.");
				}
				if (xmlData.SelectSingleNode("vcom/configuration/port") == null)
				{
					throw new Exception("<port> tag is missing. At least one port must be configured to run the server!");
				}
				fIsChanged = false;
			}
			catch (Exception ex)
			{
                log.Error("Error at loading configuration settings." + ex.Message );
				// Only the message is passed on; the caller gets a plain Exception without the
				// original type or stack trace.
				throw new Exception(ex.Message);
			}
		}
		
		// Liefert den Attributwert oder irgendwas schlaues zurück, falls der Wert nicht abgerufen werden kann.
		// Falls das Attribut fehlt, wird es im Speicher erstellt.
		// Hat die Funktion nicht benötigte, abschließende Slashes erhalten, so wird dieser herausgefiltert.
		private string GetAttributeValue(string xPath, string tDefaultValue)
		{
			// Falls das Attribut nicht im XML-Dokument vorhanden ist, erstelle es...
			ForceAttribute(xPath, tDefaultValue);
			// ForceAttribute has just made sure the node exists, so this lookup does not come back
			// null; for the attribute paths used by every property it yields the stored text, or
			// the default if the attribute was just created.
			return xmlData.SelectSingleNode(xPath).Value;
		}
		private void SetAttributeValue(string xPath, string tNewValue)
		{
			// Falls das Attribut nicht im XML-Dokument vorhanden ist, erstelle es...
			ForceAttribute(xPath, tNewValue);
			// When the attribute had to be created, ForceAttribute already stored tNewValue; this
			// assignment covers an attribute that already existed.
			xmlData.SelectSingleNode(xPath).Value = tNewValue;
			fIsChanged = true;
		}
		
		// Erstellt alle angewiesenen Nodes de nicht existieren und das letzte angegebene Attribut.
		// Achtung: Hier wird immer nur der letzte Node/Attribut in der Hierachie erstellt!
		private void ForceAttribute(string xPath, string tDefaultValue)
		{
			// Falls im xPath ein attribute vorhanden ist...
			string tAttributeName="";
			// Example: for vcom/configuration/app/attribute::tcp_listen_port the name becomes
			// tcp_listen_port, and cutting at the index of attribute:: minus one also drops the
			// slash, leaving vcom/configuration/app as the element path.
			if (xPath.Contains("attribute::"))
			{
				// Hole den Attribut-Namen raus...
				tAttributeName = xPath.Substring(xPath.IndexOf("attribute::")).Replace("attribute::","");
				// Und nur den Nodenamen beienhaltend dem xPath weiter behandeln lassen...
				xPath = xPath.Substring(0, xPath.IndexOf("attribute::") -1);
			}
			XmlElement xmlNode = (XmlElement)xmlData.SelectSingleNode(xPath);			// wenn dies null ist (Node existiert noch nicht), erstelle ihn...
			if (xmlNode == null)
			{
				// nicht existierenden Node erstellen...
				string tParentPath = xPath.Substring(0, xPath.LastIndexOf("/"));
				// Split at the last slash; for example, vcom/configuration/app gives parent
				// vcom/configuration and new element name app.
				string tNodeName = xPath.Substring(xPath.LastIndexOf("/") +1);
				// falls der parent Node in der Hierachie, der zu erstellenden Node auch noch nicht existiert, erstelle
				// ihn auch erstmal rekursiv...
				if (tParentPath.Contains("/"))
				{
					// The parent path carries no attribute part, so the recursion only ensures
					// elements exist. It stops once the parent has no slash, so the top element
					// vcom must already exist, which Load checks.
					ForceAttribute(tParentPath, tDefaultValue);
				}
				// Per-port accessors check the index against ComCount first, so for them the
				// port[n] element already exists and is never created here.
				xmlNode = (XmlElement)xmlData.SelectSingleNode(tParentPath).AppendChild(xmlData.CreateElement(tNodeName)); 
			}

			// falls ein Attribut angehängt ist...
			if (tAttributeName != "")
			{
				// falls dieser nicht da ist, erstelle ihn jetzt...
				XmlAttribute xmlAttrib = (XmlAttribute)(xmlNode.Attributes.GetNamedItem(tAttributeName)); 
				// An existing attribute keeps its value; only a newly created one receives
				// tDefaultValue.
				if (xmlAttrib == null)
				{
					xmlAttrib = xmlData.CreateAttribute(tAttributeName);
					xmlNode.Attributes.SetNamedItem(xmlAttrib);
					xmlAttrib.Value = tDefaultValue;
				}
			}
		}

		// *******************************
		// [vcom][configuration][port]
		// *******************************
		public int ComCount
		{
			get
			{
				// Counts the port elements directly under vcom/configuration; this count bounds
				// every index check below.
				return xmlData.SelectNodes("vcom/configuration/port").Count;
			}
		}
		public int AddCom()
		{
			// The new port element starts without attributes; they are created on first read or
			// write through the per-port accessors.
			xmlData.SelectSingleNode("vcom/configuration").AppendChild(xmlData.CreateElement("port"));
			// The new element is appended last, so its zero-based index is the count minus one;
			// for example, with two existing ports ComCount becomes 3 and 2 is returned.
			return ComCount -1;
		}
		public void DeleteCom(int index)
		{
			// Valid indices run from 0 to ComCount-1; for example, with three ports an index of 3
			// or -1 throws.
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			// XPath positions start at 1, hence index+1: index 0 selects port[1]. After the
			// removal, later ports shift down by one, so any index stored for them, such as a list
			// view item's Tag, then refers to the following port.
			XmlNode xmlPort = xmlData.SelectSingleNode("vcom/configuration/port["+(index+1)+"]");
			xmlPort.ParentNode.RemoveChild(xmlPort);
			fIsChanged = true;
		}
		// *******************************
		// [vcom][configuration][app]
		// *******************************
		public string tcp_listen_port
		{
			// The getter creates the attribute in memory when it is missing and returns the value
			// as text; callers do their own parsing.
			get { return GetAttributeValue("vcom/configuration/app/attribute::tcp_listen_port",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::tcp_listen_port",value); }
		}
		public string udp_listen_port
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::udp_listen_port",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::udp_listen_port",value); }
		}
		public string remoting_port
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::remoting_port",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::remoting_port",value); }
		}
		public string app_code
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::app_code",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::app_code",value); }
		}
		public string udp_check
		{
			// There is no setter, so this flag can be changed only by editing the file.
			get { return GetAttributeValue("vcom/configuration/app/attribute::udp_check",""); }
		}
		public string magic_key
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::magic_key",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::magic_key",value); }
		}
		public string MAX_TCPREC_BUFFER
		{
			// Buffer sizes and delays are stored and returned as text; this class applies no range
			// or format check to them.
			get { return GetAttributeValue("vcom/configuration/app/attribute::MAX_TCPREC_BUFFER",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::MAX_TCPREC_BUFFER",value); }
		}
		public string MAX_RSREC_BUFFER
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::MAX_RSREC_BUFFER",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::MAX_RSREC_BUFFER",value); }
		}
		public string SerialReadDelay
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::SerialReadDelay",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::SerialReadDelay",value); }
		}
		public string TcpReadDelay
		{
			get { return GetAttributeValue("vcom/configuration/app/attribute::TcpReadDelay",""); }
			set { SetAttributeValue("vcom/configuration/app/attribute::TcpReadDelay",value); }
		}		
		// *******************************
		// [vcom][configuration][port]
		// *******************************
		// eine customisierte Listview enthaelt Items, auf welchem die nachfolgenden Funktionen angewandt werden
		// damit das entsprechend passiert wird noch der listviewItem.Tag auf den Port-index gesetzt, also der Listview.Item.Tag = "1" zB.
		public string Get_com_name(int index)
		{
			// Every per-port accessor repeats this range check, so a bad index throws before
			// ForceAttribute could try to build a port[n] element that does not exist.
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			// With index 1, this reads the name attribute of port[2] and adds the attribute in
			// memory if that port lacks it.
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::name","");
		}
		public void Set_com_name(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::name",tNewValue);
		}

		public string Get_com_id(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::id","");
		}
		public void Set_com_id(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			// The id is stored as plain text; this class does not check it for duplicates across
			// ports.
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::id",tNewValue);
		}

		public string Get_com_autodial(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::autodial","");
		}
		public void Set_com_autodial(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::autodial",tNewValue);
		}

		public string Get_com_connonclosedport(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::connonclosedport","");
		}
		public void Set_com_connonclosedport(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::connonclosedport",tNewValue);
		}

		public string Get_com_disconnonclosedport(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::disconnonclosedport","");
		}
		public void Set_com_disconnonclosedport(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::disconnonclosedport",tNewValue);
		}

		public string Get_com_keeptcpwhenconnected(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::keeptcpwhenconnected","");
		}
		public void Set_com_keeptcpwhenconnected(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::keeptcpwhenconnected",tNewValue);
		}

		public string Get_com_cmdmonincomingconn(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::cmdmonincomingconn","");
		}
		public void Set_com_cmdmonincomingconn(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::cmdmonincomingconn",tNewValue);
		}

		public string Get_com_leasedline(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::leasedline","");
		}
		public void Set_com_leasedline(int index, string tNewValue)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::leasedline",tNewValue);
		}
		public string Get_com_keepalive(int index)
		{
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			return GetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::keepalive","");
		}
		public void Set_com_keepalive(int index, string tNewValue)
		{
			// Like the other setters, this changes only the in-memory document and fIsChanged;
			// this class contains no step that writes xmlData back to the file.
			if (index < 0 || index > ComCount-1 ) throw new Exception("No COM port of such index ("+index+")");
			SetAttributeValue("vcom/configuration/port["+(index+1)+"]/attribute::keepalive",tNewValue);
		}
	}
}
