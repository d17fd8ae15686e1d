/*
 * Holds one named value of a section, whose GetKey keeps key names unique.
 */
using System;

namespace ELVELIA
{
    public class IniKey
    {
        private string _KeyName;
        private string _Value;
        private IniSection _Section;

        internal IniKey(IniSection parent)
        {
            _Section = parent;
        }

        public IniSection Parent
        {
            get { return _Section; }
        }

        public string Name
        {
            get { return _KeyName; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Trims the name and returns false if it is empty or if another key of the section already
        /// uses it, compared case-insensitively. Renaming a key to its own name succeeds because
        /// GetKey returns this key.
        /// </summary>
        public bool SetKeyName(string sKey)
        {
            sKey = sKey.Trim();
            if (sKey.Length > 0)
            {
                IniKey oKey = _Section.GetKey(sKey);
                if (!object.ReferenceEquals(oKey, this) & oKey != null)
                    return false;
                _KeyName = sKey;
                return true;
            }
            else
                return false;
        }

    }
}
