/*
 * Holds one transfer definition parsed from an XML definition element: the import format and
 * columns, the export connection, commands and column mapping, and the error policy. Load reads
 * the name attribute and hands import and export child elements to LoadImport and LoadExport.
 * Export mappings are matched against columns already loaded, so the import element must come
 * before the export element for them to take effect. Required attributes are read directly through
 * Value, so a missing one fails at the point it is read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TransferEng
{
    public class XMLDescriptor
    {
        /// <summary>
        /// Filled by LoadImport in document order. Export mapping updates these same column objects
        /// rather than adding new ones.
        /// </summary>
        private List<XMLColumn> m_ImportColumns = new List<XMLColumn>();

        string m_sDatabase;
        public string Database
        {
            get
            {
                return m_sDatabase;
            }
            set
            {
                m_sDatabase = value;
            }
        }

        /// <summary>
        /// A comma unless the import element names another. Only the delimited importer uses it.
        /// </summary>
        public char Delimiter { get; set; }

        string m_sConnectionString;
        public string ConnectionString
        {
            get
            {
                return m_sConnectionString;
            }
            set
            {
                m_sConnectionString = value;
            }
        }

        string m_sInsertSql;
        public string InsertSql
        {
            get
            {
                return m_sInsertSql;
            }
            set
            {
                m_sInsertSql = value;
            }
        }

        string m_sUpdateSql;
        public string UpdateSql
        {
            get
            {
                return m_sUpdateSql;
            }
            set
            {
                m_sUpdateSql = value;
            }
        }

        string m_sSelectSql;
        public string SelectSql
        {
            get
            {
                return m_sSelectSql;
            }
            set
            {
                m_sSelectSql = value;
            }
        }

        string m_sDeleteSql;
        public string DeleteSql
        {
            get
            {
                return m_sDeleteSql;
            }
            set
            {
                m_sDeleteSql = value;
            }
        }

        string m_sRunAtStartSql;
        public string RunAtStartSql
        {
            get
            {
                return m_sRunAtStartSql;
            }
            set
            {
                m_sRunAtStartSql = value;
            }
        }

        string m_sName;
        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }

        /// <summary>
        /// False unless an on_error element says otherwise, so by default record errors are logged
        /// and the transfer continues.
        /// </summary>
        bool m_bTerminate = false;
        public bool TerminateOnError
        {
            get
            {
                return m_bTerminate;
            }
            set
            {
                m_bTerminate = value;
            }
        }

        FormatType m_ImportFormatType = FormatType.NotSpecified;
        public FormatType ImportFormatType
        {
            get
            {
                return m_ImportFormatType;
            }
            set
            {
                m_ImportFormatType = value;
            }
        }

        FormatType m_ExportFormatType = FormatType.NotSpecified;
        public FormatType ExportFormatType
        {
            get
            {
                return m_ExportFormatType;
            }
            set
            {
                m_ExportFormatType = value;
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so callers see and can change the descriptor's
        /// columns.
        /// </summary>
        public List<XMLColumn> GetXmlColumns()
        {
            return (m_ImportColumns);
        }


        /// <summary>
        /// Element names are compared without regard to case, and other child elements are ignored.
        /// A second import element would add its columns to the same list.
        /// </summary>
        public void Load(XmlNode node)
        {
            Name = node.Attributes["name"].Value;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    switch (childNode.Name.ToLower())
                    {
                        case "import":
                            LoadImport(childNode);
                            break;
                        case "export":
                            LoadExport(childNode);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// connection_string and database are required here, even though the engine may later
        /// replace them through RequestDBConectInfo.
        /// </summary>
        private void LoadExport(XmlNode node)
        {
            ConnectionString = node.Attributes["connection_string"].Value;
            Database = node.Attributes["database"].Value;
            ExportFormatType = GetFormatType(node);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    if (childNode.Name.ToLower().Equals("mapping"))
                    {
                        foreach (XmlNode mapcNode in childNode.ChildNodes)
                        {
                            if (mapcNode.NodeType == XmlNodeType.Element)
                            {
                                // Each mapping sets NameOut and Trim on every column whose name
                                // equals name_in, ignoring case, and a name_in that matches no
                                // column changes nothing. For name_in "ID" and a column named
                                // "id", the column takes the mapping. Each mapping element needs
                                // name_in, name_out and trim attributes.
                                foreach (XMLColumn col in m_ImportColumns)
                                {
                                    if (col.Name.ToLower().Equals(mapcNode.Attributes["name_in"].Value.ToLower()))
                                    {
                                        col.NameOut = mapcNode.Attributes["name_out"].Value;
                                        col.Trim = bool.Parse(mapcNode.Attributes["trim"].Value);
                                    }
                                }

                            }
                        }
                    }
                    else if (childNode.Name.ToLower().Equals("select_cmd"))
                    {
                        SelectSql = childNode.Attributes["text"].Value;
                    }
                    else if (childNode.Name.ToLower().Equals("update_cmd"))
                    {
                        UpdateSql = childNode.Attributes["text"].Value;
                    }
                    else if (childNode.Name.ToLower().Equals("insert_cmd"))
                    {
                        InsertSql = childNode.Attributes["text"].Value;
                    }
                    else if (childNode.Name.ToLower().Equals("delete_cmd"))
                    {
                        DeleteSql = childNode.Attributes["text"].Value;
                    }
                    else if (childNode.Name.ToLower().Equals("run_at_start_cmd"))
                    {
                        RunAtStartSql = childNode.Attributes["text"].Value;
                    }
                    else if (childNode.Name.ToLower().Equals("on_error"))
                    {
                        // bool.Parse accepts "true" or "false" in any case and throws on anything
                        // else.
                        TerminateOnError = bool.Parse(childNode.Attributes["terminate"].Value);
                    }

                }
            }
        }

        /// <summary>
        /// Each column needs name and start attributes. length is optional, and StartPos and Length
        /// are parsed with int.Parse, so non-numeric text throws.
        /// </summary>
        public void LoadImport(XmlNode node)
        {
            ImportFormatType = GetFormatType(node);
            Delimiter = GetDelimiter(node);
            RowsToSkip = GetRowsToSkip(node);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    switch (childNode.Name.ToLower())
                    {
                        case "column":
                            XMLColumn col = new XMLColumn();
                            col.Name = childNode.Attributes["name"].Value;
                            col.StartPos = int.Parse(childNode.Attributes["start"].Value);
                            if (childNode.Attributes["length"] != null)
                            {
                                col.Length = int.Parse(childNode.Attributes["length"].Value);
                            }
                            m_ImportColumns.Add(col);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The delimited importer copies this, so zeroing its own copy after the first read leaves
        /// this value unchanged.
        /// </summary>
        public int RowsToSkip { get; set; }

        /// <summary>
        /// A missing or non-numeric rows_to_skip gives 0, so no header rows are skipped.
        /// </summary>
        private int GetRowsToSkip(XmlNode node)
        {
            int nRows = 0;
            if (!int.TryParse(node.Attributes["rows_to_skip"]?.Value, out nRows))
            { nRows = 0; }
            return nRows;
        }

        /// <summary>
        /// Reads the attribute named Delimiter with that exact casing, and a missing one gives a
        /// comma. The value is lowercased, so "TAB" or "tab" gives a tab character. Otherwise the
        /// first character is used, so "|" gives '|' and "X" gives 'x'.
        /// </summary>
        private char GetDelimiter(XmlNode node)
        {
            char cDelimiter = ',';
            string val = node.Attributes["Delimiter"]?.Value.ToLower() ?? ",";
            if (val.Equals("tab"))
            {
                cDelimiter = '\t';
            }
            else
            {
                cDelimiter = val[0];
            }
            return cDelimiter;
        }

        /// <summary>
        /// Matching ignores case, so "Fixed" and "fixed" both give FixedFile. A missing format
        /// attribute switches on null and, like any unknown value, reaches the default branch and
        /// throws.
        /// </summary>
        private FormatType GetFormatType(XmlNode node)
        {
            FormatType eRetType = FormatType.NotSpecified;

            switch (node.Attributes["format"]?.Value.ToLower())
            {
                case "fixed":
                    eRetType = FormatType.FixedFile;
                    break;
                case "delimited":
                    eRetType = FormatType.DelimitedFile;
                    break;
                case "sql":
                    eRetType = FormatType.SQLDatabase;
                    break;
                default:
                    throw (new TransferException(TransferException.enumErrorCodes.FormatTypeAttributeNotFound, "The format addribut is missing from the definition element"));
            }

            return (eRetType);
        }
    }
}
