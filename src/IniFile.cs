using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ELVELIA
{
    /// <summary>
    /// An ini file of [sections] with key=value lines, kept in memory in file order.
    /// </summary>
    public class IniFile
    {
        private List<IniSection> _ListSections = new List<IniSection>();

        /// <summary>
        /// Reads the file; a missing file leaves the sections empty. Lines starting with ';' and
        /// lines before the first section are skipped. A value in double quotes loses them, so
        /// bootargs="..." in a .kim and values with leading spaces come back as written.
        /// </summary>
        public void LoadIni(string sFileName)
        {
            if (!File.Exists(sFileName))
                return;

            IniSection oSection = null;
            StreamReader sr = new StreamReader(sFileName, Encoding.Default);
            string sLine;
            while ((sLine = sr.ReadLine()) != null)
            {
                sLine = sLine.Trim();
                if (sLine.Length == 0 || sLine.StartsWith(";"))
                    continue;

                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    oSection = AddSection(sLine.Substring(1, sLine.Length - 2));
                }
                else if (oSection != null && sLine.IndexOf('=') > 0)
                {
                    int pos = sLine.IndexOf('=');
                    string sValue = sLine.Substring(pos + 1).Trim();
                    if (sValue.Length >= 2 && sValue.StartsWith("\"") && sValue.EndsWith("\""))
                        sValue = sValue.Substring(1, sValue.Length - 2);
                    IniKey oKey = oSection.AddKey(sLine.Substring(0, pos));
                    if (oKey != null)
                        oKey.Value = sValue;
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Writes every section and key; values are written in double quotes so that leading and
        /// trailing spaces survive LoadIni.
        /// </summary>
        public void SaveIni(string sFileName)
        {
            StreamWriter sw = new StreamWriter(sFileName, false, Encoding.Default);
            foreach (IniSection oSection in _ListSections)
            {
                sw.WriteLine("[" + oSection.Name + "]");
                foreach (IniKey oKey in oSection.Keys)
                {
                    sw.WriteLine(oKey.Name + "=\"" + oKey.Value + "\"");
                }
                sw.WriteLine();
            }
            sw.Close();
        }

        /// <summary>
        /// Matched without regard to case; null when there is no such section.
        /// </summary>
        public IniSection GetSection(string sSection)
        {
            sSection = sSection.Trim();
            foreach (IniSection oSection in _ListSections)
            {
                if (string.Compare(oSection.Name, sSection, true) == 0)
                    return oSection;
            }
            return null;
        }

        private IniSection AddSection(string sSection)
        {
            IniSection oSection = GetSection(sSection);
            if (oSection == null)
            {
                oSection = new IniSection(this);
                oSection.SetSectionName(sSection);
                _ListSections.Add(oSection);
            }
            return oSection;
        }

        /// <summary>
        /// The default is returned when the section or the key is missing.
        /// </summary>
        public string ReadString(string sSection, string sKey, string sDefault)
        {
            IniSection oSection = GetSection(sSection);
            if (oSection == null)
                return sDefault;
            IniKey oKey = oSection.GetKey(sKey);
            if (oKey == null || oKey.Value == null)
                return sDefault;
            return oKey.Value;
        }

        public void WriteString(string sSection, string sKey, string sValue)
        {
            AddSection(sSection).AddKey(sKey).Value = sValue;
        }
    }
}
