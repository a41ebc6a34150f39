/*
 * Holds a cheat's id, description, comment, group and codes, and renders it as text by joining
 * each code's output in list order; Copy builds a new item with copied codes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DSSaveEditor
{
    public class CheatItem
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public List<CheatCode> CheatCodes;
        public bool Selected { get; set; }
        public string Group { get; set; }

        public CheatItem(string id, string description, string comment)
        {
            Id = id;
            Description = description;
            Comment = comment;
            // Starts empty, so both string methods return an empty string until codes are added.
            CheatCodes = new List<CheatCode>();
        }


        public string ToEditableString()
        {
            string ret = "";
            foreach (CheatCode cc in CheatCodes)
            {
                ret += cc.ToEditableString();
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty string when Selected is false; _protected is passed on to each code.
        /// </summary>
        public string ToString(bool _protected = false)
        {
            string ret = "";
            if (Selected)
                foreach (CheatCode cc in CheatCodes)
                {
                    ret += cc.ToString(_protected);
                }
            return ret;
        }

        /// <summary>
        /// Selected is not carried over, so the copy starts unselected.
        /// </summary>
        internal static CheatItem Copy(CheatItem cheat)
        {
            var ret = new CheatItem(cheat.Id, cheat.Description, cheat.Comment);
            ret.Group = cheat.Group;
            foreach (var cc in cheat.CheatCodes)
            {
                ret.CheatCodes.Add(CheatCode.Copy(cc));
            }
            return ret;
        }
    }
}
