/*
 * A Windows Forms button that stores a key name and an integer prefix, and builds a file name
 * string from them in its constructor; the properties let callers read or replace all three.
 */
using System;
using System.Windows.Forms;

namespace SightReader
{
    public class Key:Button
    {
        private string _keyName;
        private int _prefix;
        private string _fileName;

        #region Public Properties

        public string KeyName
        {
            get { return _keyName; }
            set { _keyName = value; }
        }

        public int Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        #endregion

        /// <summary>
        /// The name must have at least two characters, or Substring throws; if its second character
        /// is a space, only the first is kept, so "A x" gives "A".
        /// </summary>
        public Key(string name, int prefix)
        {
            this._keyName = name;
            this._prefix = prefix;

            //This instance grabs the actual filename -- prefixing vital.
            if (name.Substring(1, 1) == " ")
                this._fileName = name.Substring(0, 1);
            else
                this._fileName = name;
            
            // A positive prefix wraps the name, so "A" with 3 becomes "3A" and then "_3A1"; a
            // negative prefix only prepends, so "B" with -2 becomes "-2B".
            if (prefix != 0)
            {
                this._fileName = prefix + this._fileName;
                if (prefix > 0)
                    this._fileName = "_" + _fileName + "1";
            }

            // These replacements run after prefixing, so they also reach the minus sign: "C#"
            // becomes "C_" and "-2B" becomes "_2B".
            this._fileName = _fileName.Replace('#', '_');
            this._fileName = _fileName.Replace('-', '_');
        }
    }
}
