/*
 * Keeps a run log as an XML file on disk and, when the run is done, files a copy of it in an index
 * of saved logs. Every method receives the file path and reloads the file, and the mutating ones
 * save it again, so the file itself is the only state that calls share. The intended order is
 * CreateXMLDOC, then AddAktion for each action, then InsertZeile, UpdateKopf and UpdateFuss for
 * that action, and finally SaveProtXml. The counting methods read the file through XPath, and
 * SaveProtXml feeds their totals into the index entry.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace ProtokollXML
{
	public class protXML
	{
		/// <summary>
		/// Values are written into the STATUS attribute by name, such as "WARNUNG", and the
		/// counting queries compare against that same name, so the numbers behind the names are
		/// never stored.
		/// </summary>
		public enum Status {INFO=0, WARNUNG=1, FEHLER=3}

		public protXML()
		{}

		//Wert als XPath-Literal aufbereiten
		static private string XPathLiteral(string _stWert)
		{
			// Builds a quoted literal so any name can be inserted into an XPath predicate. For
			// O'Brien, which has no double quote, the result is "O'Brien". For a'b"c, which has
			// both quote kinds, the result is concat('a',"'",'b"c').
			if(_stWert==null)
				return "''";
			if(_stWert.IndexOf('\'')<0)
				return "'"+_stWert+"'";
			if(_stWert.IndexOf('"')<0)
				return "\""+_stWert+"\"";
			return "concat('"+_stWert.Replace("'", "',\"'\",'")+"')";
		}

		//XPath-Dokument ohne DTD-Verarbeitung laden
		static private XPathDocument LadeXPathDokument(string _stDatei)
		{
			// XPathDocument reads the whole document into memory in its constructor, so the reader
			// can be disposed before the navigator is used.
			using(XmlReader reader=XmlReader.Create(_stDatei))
			{
				return new XPathDocument(reader);
			}
		}

		static public void CreateXMLDOC(string _stXMLprotFile, string _stArt, string _stProtID)
		{
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmlDoc=new XmlDocument();

			//XML-Deklaration anlegen 
			XmlDeclaration dec=xmlDoc.CreateXmlDeclaration("1.0",string.Empty, string.Empty);

			//Root-Element anlegen PROTOKOLL
			XmlElement protokoll = xmlDoc.CreateElement(string.Empty, "PROTOKOLL", string.Empty);
			// The attribute is created on the root and its value is set on the returned node. Null
			// arguments end up as empty values.
			protokoll.SetAttributeNode("ART", string.Empty).Value=_stArt;
			protokoll.SetAttributeNode("LAUFID", string.Empty).Value=_stProtID;

			//Root-Element einfügen
			xmlDoc.AppendChild(protokoll);
			//PROTOKOLL-Element ID
			XmlElement root=xmlDoc.DocumentElement;
			// The declaration is inserted only after the root is appended, so that it comes before
			// the root. Its empty encoding and standalone arguments are left out of the output.
			xmlDoc.InsertBefore(dec, root);
		
			xmlDoc.Save(_stXMLprotFile);
			
		
		}
		/// <summary>
		/// Returns how many actions with this name already exist. Zero means one was just created
		/// and saved, and a repeated name returns 1 and leaves the file untouched.
		/// </summary>
		static public int AddAktion(string _stXMLprotFile, string _stName)
		{
			int inAnzahl=0;
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmlDoc=new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities. Every loader in
			// this class sets it, except CreateXMLDOC, which writes a new file without loading
			// one.
			xmlDoc.XmlResolver=null;
			//Eigene XML-Datei laden
			xmlDoc.Load(_stXMLprotFile);
			XmlElement root=xmlDoc.DocumentElement;
			// Prüfen ob es die Aktion bereits gibt
			XmlNodeList aktionen=root.SelectNodes("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stName)+"]");
			inAnzahl=aktionen.Count;  
			// A new action gets the fixed skeleton KOPF(BESCHREIBUNG, DATUM), BODY and FUSS with
			// an empty FEHLER attribute. UpdateKopf, InsertZeile and UpdateFuss rely on these
			// paths.
			if(inAnzahl==0)
			{
				//Knoten selektieren 
				XmlNode nProtokoll=root.SelectSingleNode("/PROTOKOLL");
				//AKTION-Element mit ID erstellen
				XmlElement aktion=xmlDoc.CreateElement(string.Empty, "AKTION", string.Empty);
				aktion.SetAttributeNode("NAME", string.Empty).Value=_stName;
				//KOPF-Element erstellen
				XmlElement kopf=xmlDoc.CreateElement(string.Empty, "KOPF", string.Empty);
				//Subelement BESCHREIBUNG
				XmlElement beschr=xmlDoc.CreateElement(string.Empty, "BESCHREIBUNG", string.Empty);
				//Subelement DATUM
				XmlElement datum=xmlDoc.CreateElement(string.Empty, "DATUM", string.Empty);
				//Kopf- Element zusammeseten
				kopf.AppendChild(beschr);
				kopf.AppendChild(datum);
				//BODY-Element erstellen
				XmlElement body=xmlDoc.CreateElement(string.Empty, "BODY", string.Empty);
				//FUSS-Element erstellen
				XmlElement fuss=xmlDoc.CreateElement(string.Empty, "FUSS", string.Empty);
				//Attribut Fehleranzahl anlegen
				fuss.SetAttributeNode("FEHLER",string.Empty);
				//AKTION-Element zusammensetzen
				aktion.AppendChild(kopf);
				aktion.AppendChild(body);
				aktion.AppendChild(fuss);
				//AKTION-Element einfügen
				nProtokoll.InsertAfter(aktion,nProtokoll.LastChild );

				xmlDoc.Save(_stXMLprotFile);
			}
			return inAnzahl;
		}
		/// <summary>
		/// The action must already exist through AddAktion, or nBody is null and the insert throws
		/// before anything is saved.
		/// </summary>
		static public int InsertZeile(string _stXMLprotFile, string _stAktion ,protXML.Status _Status ,string _stText)
		{
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			int inPos=0;
		
			//Eigene XML-Datei laden
			xmlDoc.Load(_stXMLprotFile);
			//Dokoment-Element 
			XmlElement root=xmlDoc.DocumentElement;
			XmlNodeList zeilen=root.SelectNodes("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/BODY/ZEILE");
			// Positions are numbered from 1 within one action. With three existing lines, the new
			// line gets POS 4, and that number is returned.
			inPos=zeilen.Count + 1;
		
			//Knoten selektieren 
			XmlNode nBody=root.SelectSingleNode("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/BODY");

			//ZEILE-Element erstellen
			XmlElement zeile=xmlDoc.CreateElement(string.Empty, "ZEILE", string.Empty);
			zeile.SetAttributeNode("POS", string.Empty).Value=inPos.ToString();
			zeile.SetAttributeNode("STATUS", string.Empty).Value=_Status.ToString();
			// Wrapping the text in CDATA keeps characters such as < and & readable in the file.
			XmlCDataSection nCData=xmlDoc.CreateCDataSection(_stText);
			zeile.AppendChild(nCData);
			nBody.InsertAfter(zeile ,nBody.LastChild );
		
			xmlDoc.Save(_stXMLprotFile);
		
			return inPos;
		}
		static public void UpdateProtokoll(string _stXMLprotFile, string _stArt, string _stLaufID)
		{
			//Eigene XML-Datei laden
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			xmlDoc.Load(_stXMLprotFile);
			XmlNode nRoot=xmlDoc.DocumentElement; 
			// Walks from the root element through its following siblings. Only element nodes carry
			// the ART and LAUFID attributes that this method looks at.
			for (; nRoot!=null;nRoot=nRoot.NextSibling)
			{		
				int i=nRoot.Attributes.Count;
				if(i>0)
				{
					for(int j=0;j<i;j++)
					{
						switch (nRoot.Attributes[j].Name)
						{
							case "ART":
								// An empty argument leaves the attribute unchanged, so either
								// value can be updated on its own.
								if(_stArt.Length>0)
									nRoot.Attributes[j].Value=_stArt;
								break;
							case "LAUFID":
								if(_stLaufID.Length>0)
									nRoot.Attributes[j].Value=_stLaufID;
								break;
						}
					}
				}
			}
			xmlDoc.Save(_stXMLprotFile);
		}

		static public void UpdateKopf(string _stXMLprotFile, string _stAktion, string _stBesch, DateTime _datum)
		{
			//Eigene XML-Datei laden
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
		
			xmlDoc.Load(_stXMLprotFile);
			XmlNode root=xmlDoc.DocumentElement; 
			// If the action does not exist, both lookups return null and the file is saved
			// unchanged.
			XmlNode nDatum=root.SelectSingleNode("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/KOPF/DATUM");
			if(nDatum!=null)
			{
				// The date is assigned through InnerXml, so it is parsed as markup and not
				// escaped, unlike the description below.
				nDatum.InnerXml=_datum.ToLongDateString()+" "+ _datum.ToLongTimeString();
			}
			XmlNode nBesch=root.SelectSingleNode("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/KOPF/BESCHREIBUNG");
			if(nBesch!=null)
			{
				// The description is stored as text, so characters such as & and < are escaped.
				nBesch.InnerText=_stBesch;
			}
			xmlDoc.Save(_stXMLprotFile);
		}

		static public void UpdateFuss(string _stXMLprotFile, string _stAktion, string _stFussText)
		{
			//Eigene XML-Datei laden
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			xmlDoc.Load(_stXMLprotFile);
		
			XmlNode root=xmlDoc.DocumentElement; 
			// The loop starts at the action's FUSS and also visits its later siblings, but only
			// nodes named FUSS are changed.
			for (XmlNode nFuss=root.SelectSingleNode("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/FUSS"); nFuss!=null;nFuss=nFuss.NextSibling)
			{		
				if(nFuss.Name=="FUSS")
				{
					// The footer text is stored as text and replaces any existing child content
					// of FUSS.
					nFuss.InnerText=_stFussText;
					if(nFuss.Attributes.Count>0)
					{
						for(int j=0;j<nFuss.Attributes.Count;j++)
						{
							switch (nFuss.Attributes[j].Name)
							{
								case "FEHLER":
									// The error count is read from the file as it was last saved,
									// not from this in-memory copy. Lines added by InsertZeile are
									// already saved there.
									nFuss.Attributes[j].Value=AnzahlStatusAktion(_stXMLprotFile,_stAktion,protXML.Status.FEHLER).ToString();
									break;
							}
						}
					}
				}
			}
			xmlDoc.Save(_stXMLprotFile);
		}
		/// <summary>
		/// Counts the lines of a single action whose STATUS equals the given status name. An
		/// unknown action yields 0.
		/// </summary>
		static public int AnzahlStatusAktion(string _stXMLprotFile, string _stAktion, protXML.Status _Status)
		{
			int inAnz=0;
			XPathDocument sourceDocument=LadeXPathDokument(_stXMLprotFile);
			XPathNavigator n=sourceDocument.CreateNavigator();
			
			XPathExpression expr=n.Compile("/PROTOKOLL/AKTION[@NAME="+XPathLiteral(_stAktion)+"]/BODY/ZEILE[@STATUS = '"+_Status.ToString()+"']");
			XPathNodeIterator selectedNodes=n.Select(expr);
			inAnz=selectedNodes.Count;
		
			return inAnz;
		}

		/// <summary>
		/// Same as AnzahlStatusAktion, but counts across all actions of the log.
		/// </summary>
		static public int AnzahlStatus(string _stXMLprotFile, protXML.Status _Status)
		{
			int inAnz=0;
			XPathDocument sourceDocument=LadeXPathDokument(_stXMLprotFile);
			XPathNavigator n=sourceDocument.CreateNavigator();
		
			XPathExpression expr=n.Compile("/PROTOKOLL/AKTION/BODY/ZEILE[@STATUS = '"+_Status.ToString()+"']");
			XPathNodeIterator selectedNodes=n.Select(expr);
			inAnz=selectedNodes.Count;

			return inAnz;
		}
		/// <summary>
		/// Returns the action names in document order. If no action exists, an empty array is
		/// returned.
		/// </summary>
		static public string[] Aktion(string _stProtFileXML)
		{
			string[] arrAKtion=null;
			XPathDocument sourceDocument=LadeXPathDokument(_stProtFileXML);
			XPathNavigator n=sourceDocument.CreateNavigator();
		
			XPathExpression expr=n.Compile("/PROTOKOLL/AKTION[@NAME]");
			XPathNodeIterator selectedNodes=n.Select(expr);
			arrAKtion=new string[selectedNodes.Count];
			while (selectedNodes.MoveNext())
			{
				// For each selected node, select its attributes.
				XPathNavigator nav2=selectedNodes.Current.Clone();
				// CurrentPosition starts at 1, hence the -1 that turns it into an array index.
				arrAKtion[selectedNodes.CurrentPosition-1]=nav2.GetAttribute("NAME","");
			}
			return arrAKtion;
		}

		/// <summary>
		/// Writes a new index file containing the declaration, then the stylesheet instruction,
		/// then an empty VERZEICHNIS root named _stProtName.
		/// </summary>
		static public void CreateDirIndexXML(string _stFileIndex, string _stProtName)
		{
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmldoc=new XmlDocument();
			//XML-Deklaration anlege 
			XmlDeclaration dec=xmldoc.CreateXmlDeclaration("1.0",string.Empty, string.Empty);
			//Processing-Instruction anlegen 
			XmlProcessingInstruction pi=xmldoc.CreateProcessingInstruction("xml-stylesheet","type='text/xsl' href='../XSL/Index.xsl'");
			//VERZEICHNIS-Element anlegen
			XmlElement root = xmldoc.CreateElement(string.Empty, "VERZEICHNIS", string.Empty);
			root.SetAttributeNode("NAME", string.Empty);
			root.Attributes["NAME"].Value=_stProtName;
			//VERZEICHNIS-Element einfügen
			xmldoc.AppendChild(root);
			//Root erstellen um Deklaration und Prozessing-Instruction an erster Stelle einzufügen
			XmlElement veri=xmldoc.DocumentElement;
			// Both inserts use the root as their anchor, so the declaration ends up first and the
			// stylesheet instruction sits directly before the root.
			xmldoc.InsertBefore(dec,veri);
			//Processing-Instruction an erster Stelle einfügen
			xmldoc.InsertBefore(pi,veri);
			//XML-Datei Speichern
			xmldoc.Save(_stFileIndex);
		}
		/// <summary>
		/// Adds one DATEI entry to index.xml in _stProtPfad, creating that file first if it is
		/// missing.
		/// </summary>
		static public void InsertdateiNode(string _stProtPfad, string _stBez,string _stFileName, string _stProtID, int _inInfo, int _inWarn, int _inFehler)
		{
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.XmlResolver=null;
			
			//XMLDatei bestimmen
			string  FileNameXml=Path.Combine(_stProtPfad,"index.xml");
			if(!File.Exists(FileNameXml))
				CreateDirIndexXML(FileNameXml,"Protokollierung");

			//Eigene XML-Datei laden
			xmldoc.Load(FileNameXml);
		
			//Dokoment-Element 
			XmlElement root=xmldoc.DocumentElement;
			//1.Punkt Elementenode selektieren 
			XmlNode nVerzeichnis=root.SelectSingleNode("/VERZEICHNIS");
			
			//DATEI-Element erstellen und mit Attributen füllen
			XmlElement datei=xmldoc.CreateElement(string.Empty, "DATEI", string.Empty);
			// The values are set as InnerText, so any markup characters in the label or file name
			// are escaped.
			datei.SetAttributeNode("PROT_ID", string.Empty).Value=_stProtID;
			//Subelement BEZEICHNUNG erstellen
			XmlElement bezeichnung=xmldoc.CreateElement(string.Empty, "BEZEICHNUNG", string.Empty);
			bezeichnung.InnerText=_stBez;
			//Subelement LINK erstellen
			XmlElement link=xmldoc.CreateElement(string.Empty, "LINK", string.Empty);
			link.InnerText=_stFileName;
			//Subelement INFO erstellen
			XmlElement info=xmldoc.CreateElement(string.Empty, "INFO", string.Empty);
			info.InnerText=_inInfo.ToString();
			//Subelement WARN erstellen
			XmlElement warn=xmldoc.CreateElement(string.Empty, "WARNUNG", string.Empty);
			warn.InnerText=_inWarn.ToString();
			//Subelement FEHLER erstellen
			XmlElement fehler=xmldoc.CreateElement(string.Empty, "FEHLER", string.Empty);
			fehler.InnerText=_inFehler.ToString();
			//Subelement DATUM erstellen
			XmlElement datum=xmldoc.CreateElement(string.Empty, "DATUM", string.Empty);
			// DateTime.Now is read twice, so the date and time parts come from two separate
			// moments.
			datum.InnerText=System.DateTime.Now.ToLongDateString()+" "+ System.DateTime.Now.ToLongTimeString();
		
			//Subelemente anfügen
			datei.AppendChild(bezeichnung);
			datei.AppendChild(link);
			datei.AppendChild(info);
			datei.AppendChild(warn);
			datei.AppendChild(fehler);
			datei.AppendChild(datum);
			
			//DATEI-Element an erster Stelle im VERZEICHNIS einfügen
			nVerzeichnis.InsertBefore(datei, nVerzeichnis.FirstChild);

			//XML-Datei Speichern
			xmldoc.Save(FileNameXml);
		}


		/// <summary>
		/// Stores a finished log under a generated name in _stProtPfad and records it in that
		/// folder's index. The working file at _stXMLprotFile is read but not modified.
		/// </summary>
		static public void SaveProtXml(string _stXMLprotFile, string _stProtPfad)
		{
			//Protokolldatei-Variablen
			int inInfo=0, inWarn=0,inFehler=0;
			// The totals are counted from the saved working file before the copy is made, and they
			// become the INFO, WARNUNG and FEHLER entries in the index.
			inInfo=AnzahlStatus(_stXMLprotFile,protXML.Status.INFO);
			inWarn=AnzahlStatus(_stXMLprotFile,protXML.Status.WARNUNG);
			inFehler=AnzahlStatus(_stXMLprotFile,protXML.Status.FEHLER);
			// The file name comes from the current time in the format "ddmmssffff"; the .NET
			// custom specifiers map dd to day, mm to minute, ss to second and ffff to fractions of
			// a second.
			string  stProtName= String.Format("p_{0:ddmmssffff}.xml", System.DateTime.Now);
		
			//Eigenes XMLDokoment erzeugen
			XmlDocument xmldoc=new XmlDocument();
			xmldoc.XmlResolver=null;
		
			//Eigene XML-Datei laden
			xmldoc.Load(_stXMLprotFile);
		
			//Processing-Instruction anlegen 
			XmlProcessingInstruction pi=xmldoc.CreateProcessingInstruction("xml-stylesheet","type='text/xsl' href='../XSL/Protokoll.xsl'");
			//Dokoment-Element
			XmlElement root=xmldoc.DocumentElement;
			XmlNode nRoot=root.SelectSingleNode("/PROTOKOLL"); 
			// Both attributes must exist, as CreateXMLDOC writes them, or the lookup throws before
			// anything is saved.
			string stProtArt=nRoot.Attributes["ART"].Value; 
			string stProtLaufID=nRoot.Attributes["LAUFID"].Value;
		
			//Processing-Instruction an erster Stelle einfügen
			xmldoc.InsertBefore(pi,root);
		
			//XML-Datei als gelaufens Protokollspeichern
			xmldoc.Save(Path.Combine(_stProtPfad,stProtName));
		
			//Protokolldatei in Index.xml aufnehmen und speichern
			InsertdateiNode(_stProtPfad, stProtArt,stProtName,stProtLaufID, inInfo, inWarn, inFehler);
		}
	}
}
