/*
 * Keeps a section's keys in insertion order and finds them by trimmed, case-insensitive name with
 * a linear scan, where the first match wins. AddKey goes through GetKey, so adding a duplicate
 * name returns the existing key.
 */
using System;
using System.Collections.Generic;

namespace ELVELIA
{
    public class IniSection
    {
        private IniFile _IniFile;
        private string _SectionName;

        private List<IniKey> _ListKeys;

        internal IniSection(IniFile parent)
        {
            _IniFile = parent;
            _ListKeys = new List<IniKey>();
        }

        /// <summary>
        /// Trims the name and rejects it if it is empty or if the parent file's GetSection finds it
        /// on a different section. Renaming a section to its own name succeeds.
        /// </summary>
        public bool SetSectionName(string sSection)
        {
            sSection = sSection.Trim();
            if (sSection.Length > 0)
            {
                IniSection oSec = _IniFile.GetSection(sSection);
                if (!object.ReferenceEquals(oSec, this) & oSec != null)
                    return false;
                _SectionName = sSection;
                return true;
            }
            else
                return false;
        }

        public IniKey[] Keys
        {
            // Returns a copy, so changing the array leaves the section's list unchanged.
            get { return _ListKeys.ToArray(); }
        }

        public string Name
        {
            get { return _SectionName; }
        }

        /// <summary>
        /// Returns the existing key for a name that is already present. Otherwise it creates a new
        /// key, whose SetKeyName cannot fail because GetKey found no match. An empty name returns
        /// null.
        /// </summary>
        public IniKey AddKey(string sKey)
        {
            sKey = sKey.Trim();
            if (sKey.Length > 0)
            {
                IniKey oKey = GetKey(sKey);
                if (oKey == null)
                {
                    oKey = new IniKey(this);
                    oKey.SetKeyName(sKey);
                    _ListKeys.Add(oKey);
                }
                return oKey;
            }
            else
                return null;
        }

        public IniKey GetKey(string sKey)
        {
            sKey = sKey.Trim();
            if (sKey.Length > 0)
            {
                foreach (IniKey oKey in _ListKeys)
                {
                    if (string.Compare(oKey.Name, sKey, true) == 0)
                    {
                        return oKey;
                    }
                }
            }
            return null;
        }

        public void RemoveAllKeys()
        {
            _ListKeys.Clear();
        }

        public bool RemoveKey(IniKey Key)
        {
            if (Key != null)
                return _ListKeys.Remove(Key);

            return false;
        }

        public bool RemoveKey(string sKey)
        {
            // When no key matches, GetKey returns null and Remove finds no null entry, so the
            // result is false.
            return _ListKeys.Remove(GetKey(sKey));
        }
    }

}
