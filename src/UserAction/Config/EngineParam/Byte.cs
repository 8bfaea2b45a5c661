/*
 * Models a parameter whose value is one unsigned byte, kept in the first of four bytes. ToString
 * and the step methods read through GetValue, which reads the overridden Value, and writes go
 * through the private SetValue, which replaces the whole array. Setting Min also resets the
 * current value to Min. Text output is taken first from Parameter_For_Display, then from
 * Scale_Func, then from Scale_Factor.
 */
using System;
using System.Linq;

namespace UserAction.Config.EngineParam
{
    public class Byte : Base
    {
        #region Private Variables
        private byte[] _value = new byte[4];
        private int _min;
        #endregion

        #region Constructors
        public Byte() { }
        #endregion

        #region Public Properties
        /// <summary>
        /// The getter builds a new array each time with the last three bytes zero, so changing the
        /// returned array leaves the stored value unchanged. The setter keeps the given array as
        /// is.
        /// </summary>
        public override byte[] Value
        {
            get
            {
                return new byte[] { _value[0], 0, 0, 0 };
            }
            set
            {
                _value = value;
            }
        }

        public override int Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                // Setting Min also sets the current value: Min = 5 makes GetValue return 5. The
                // cast keeps only the low byte, so 300 becomes 44.
                _value = new byte[4] { (byte)_min, 0, 0, 0 };
            }
        }
        #endregion

        #region Public Methods
        public override string ToString()
        {
            if (Parameter_For_Display != null)
            {
                //Return value of Parameter_For_Display
                return Parameter_For_Display.ToString();
            }
            else
            {
                object val = GetValue();
                if (val != null)
                {
                    byte res = ((byte)val);
                    if (Scale_Func != null)
                    {
                        return Scale_Func(res);
                    }
                    // Example: raw 25 with Scale_Factor 0.5 gives 12.5 and prints "12.5". The
                    // "0.#" format drops a zero decimal, so 20 with factor 1 prints "20".
                    double cVal = ((double)res) * Scale_Factor;
                    return String.Format("{0:0.#}", cVal);
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        public override void IncreaseValue(int d = 1)
        {
            object val = GetValue();
            if (val != null)
            {
                byte value = (byte)val;
                // Moves up one step only while the value is below Max, so the value stops at Max.
                if (value < Max)
                {
                    SetValue((byte)(value + 1));
                }
            }
        }

        public override void DecreaseValue(int d = 1)
        {
            object val = GetValue();
            if (val != null)
            {
                byte value = (byte)val;
                // Moves down one step only while the value is above Min.
                if (value > Min)
                {
                    SetValue((byte)(value - 1));
                }
            }
        }

        public override object GetValue()
        {
            // Value always returns four bytes, so this returns the first byte boxed as object.
            // Callers unbox it with a (byte) cast.
            if (Value.Count() >= 1)
            {
                return Value[0];
            }
            else
            {
                return null;
            }
        }

        public override bool SetValue(string value)
        {
            try
            {
                // Convert.ToByte throws on non-numeric text or on numbers outside 0..255, such as
                // "256", and the catch turns that into false. Min and Max are not checked here.
                byte val = Convert.ToByte(value);
                SetValue(val);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void SetValue(byte val)
        {
            // Goes through the Value setter with a fresh four-byte array, so any bytes other than
            // the first are zeroed.
            Value = new byte[4] { val, 0, 0, 0 };
        }
        #endregion
    }
}
