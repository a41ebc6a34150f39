using System;
using System.Collections.Generic;

namespace DSSaveEditor
{
    public enum CodeType
    {
        Plain,
        List
    }

    /// <summary>
    /// One code of a cheat: its code lines, and for a List code the names offered to choose from.
    /// </summary>
    public class CheatCode
    {
        public CodeType CodeType { get; set; }
        public string Code { get; set; }
        public List<string> ListValues { get; set; }

        public CheatCode(CodeType codeType, string code)
        {
            CodeType = codeType;
            Code = code;
            ListValues = new List<string>();
        }

        public string ToEditableString()
        {
            return Code + Environment.NewLine;
        }

        /// <summary>
        /// The code as it is applied; protected, it stands in a CDATA section so XML keeps it as is.
        /// </summary>
        public string ToString(bool _protected)
        {
            return _protected ? "<![CDATA[" + Code + "]]>" : Code;
        }

        internal static CheatCode Copy(CheatCode code)
        {
            var ret = new CheatCode(code.CodeType, code.Code);
            ret.ListValues.AddRange(code.ListValues);
            return ret;
        }
    }
}
