/*
 * Describes one engine parameter: its index and its read and write subindices, a raw four-byte
 * value, limits, unit, scaling, menu and edit settings. Subtypes override Value, Min and the value
 * methods to decide how those bytes are stored, stepped, parsed and turned into text. The base
 * versions of those methods return false or null, or throw. GetPropertiesDescription and Reset
 * work the same for every subtype because they go through the virtual members.
 */
using System;

namespace UserAction.Config.EngineParam
{
    public class Base
    {
        #region Public Variables
        /// <summary>
        /// Optional companion parameter. When it is set, GetPropertiesDescription reports its read
        /// subindex in place of this one's.
        /// </summary>
        public Base Parameter_For_Display = null;
        public bool Hidden = false;
        #endregion

        #region Public Properties
        public string Name { get; set; } = String.Empty;
        public string Description { get; set; } = String.Empty;
        public bool Initialized { get; set; } = false;
        public byte Nr { get; set; }
        public ushort Index { get; set; }
        public byte Subindex_R { get; set; } = 1;
        public byte Subindex_W { get; set; } = 1;
        /// <summary>
        /// Virtual so that a subtype can change which of these bytes it stores and how it returns
        /// them.
        /// </summary>
        public virtual byte[] Value { get; set; } = new byte[4]; //4 bytes wird von allen Optionstypen benötigt
        public bool ReadOnly { get; set; } = false;
        public virtual int Min { get; set; }
        public int Max { get; set; } = 100;
        public string Unit { get; set; } = String.Empty;
        public double Scale_Factor { get; set; } = 1;
        public string Menu { get; set; } = String.Empty;
        public EditType Edit_Type = EditType.Edit;
        /// <summary>
        /// Byte.ToString calls this with the raw byte before it falls back to Scale_Factor.
        /// </summary>
        public scale_delegate Scale_Func { get; set; } = null;
        
        public delegate String scale_delegate(byte? value);
        #endregion
        #region Public Methods
        /// <summary>
        /// Builds a text dump with one "key = value" line per property, separated by \n and with no
        /// newline after the last Menu line. Value is shown through HexConverter.BytesToShortText.
        /// </summary>
        public string GetPropertiesDescription()
        {
            string st = string.Empty;
            st += String.Format("Nr = {0} \n", Nr);
            st += String.Format("Name = {0} \n", Name);
            st += String.Format("Description = {0} \n", Description);
            st += String.Format("Index = {0} \n", Index);
            if (Parameter_For_Display != null)
            {
                st += String.Format("(Display) Subindex_R = {0} \n", Parameter_For_Display.Subindex_R);
            }
            else
            {
                st += String.Format("Subindex_R = {0} \n", Subindex_R);
            }
            st += String.Format("Subindex_W = {0} \n", Subindex_W);            
            st += String.Format("Value = {0} \n", Utility.HexConverter.BytesToShortText(Value));
            st += String.Format("ReadOnly = {0} \n", ReadOnly);
            st += String.Format("Min = {0} \n", Min);
            st += String.Format("Max = {0} \n", Max);
            st += String.Format("Unit = {0} \n", Unit);
            st += String.Format("Menu = {0}", Menu);
            return st;
        }

        /// <summary>
        /// Base has no stepping rule, so calling this on a plain Base throws. Byte and Short
        /// override it.
        /// </summary>
        public virtual void IncreaseValue(int d = 1)
        {
            throw new NotImplementedException();
        }

        public virtual void DecreaseValue(int d = 1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Without an override, every text is reported as rejected and nothing is stored.
        /// </summary>
        public virtual bool SetValue(string value)
        {
            return false;
        }

        /// <summary>
        /// Null means there is no value to read. Subtypes' callers check for it before they unbox.
        /// </summary>
        public virtual object GetValue()
        {
            return null;
        }

        /// <summary>
        /// Marks the parameter as not read yet and zeroes its bytes. The assignment goes through
        /// the virtual Value, so a subtype's own setter receives the new array.
        /// </summary>
        public void Reset()
        {
            Initialized = false;
            Value = new byte[4];
        }
        #endregion
    }
}
