/*
 * Models a parameter holding a signed 16-bit value in the first two of four bytes. The private
 * _value keeps those two bytes in the reverse of BitConverter's order, and the Value property
 * swaps them back, so GetValue can hand Value straight to BitConverter.ToInt16. The Value setter,
 * the Min setter and the private SetValue(short) all store that same reversed layout.
 * IncreaseValue, DecreaseValue and SetValue(string) write through the private SetValue. Setting
 * Min also resets the current value to Min.
 */
using System;
using System.Linq;

namespace UserAction.Config.EngineParam
{
    public class Short : Base
    {
        #region Private Variables
        private byte[] _value = new byte[4];
        private int _min;
        #endregion

        #region Constructors
        public Short() { }
        #endregion

        #region Public Properties
        public override byte[] Value
        {
            get
            {
                // Swaps the two stored bytes back, so callers always see BitConverter order
                // followed by two zero bytes.
                return new byte[] { _value[1], _value[0], 0, 0 };
            }
            set
            {
                // Needs at least two bytes. Only the first two are kept, swapped into the stored
                // layout, and the rest are dropped.
                if (value.Count() >= 2)
                {
                    _value = new byte[] { value[1], value[0], 0, 0 };
                }
                else
                {
                    throw new ArgumentException(String.Format(Localization.Manager.GetText("_0_is_not_a_valid_Short_value"), Utility.HexConverter.BytesToShortText(value)));
                }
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
                // Uses the same reversed encoding as SetValue(short), so after this line GetValue
                // returns Min. The (short) cast keeps the low 16 bits of the int.
                byte[] minbyte = BitConverter.GetBytes((short)_min).Reverse().ToArray();
                if (minbyte.Count() > 0)
                {
                    if (minbyte.Count() > 1)
                    {
                        _value = new byte[4] { minbyte[0], minbyte[1], 0, 0};
                    }
                    else
                    {
                        _value = new byte[4] { minbyte[0], 0, 0, 0 };
                    }
                }
                else
                {
                    _value = new byte[4] { (byte)_min, 0, 0, 0 };
                }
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
                    short res = ((short)val);

                    double cVal = ((double)res) * Scale_Factor;
                    // Example: raw 125 with Scale_Factor 0.1 prints "12.5". The "0.0#" format
                    // always keeps one decimal, so raw 20 with factor 1 prints "20.0".
                    return String.Format("{0:0.0#}", cVal);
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
                short value = (short)val;

                // Steps only while the value is below Max, and a step that would pass Max lands on
                // Max. For value 98, d 5 and Max 100, 103 is greater than 100, so the value
                // becomes 100.
                if (value < Max)
                {
                    if (value + d > Max)
                    {
                        SetValue((short)Max);
                    }
                    else
                    {
                        SetValue((short)(value + d));
                    }
                }
            }
        }

        public override void DecreaseValue(int d = 1)
        {
            object val = GetValue();
            if (val != null)
            {
                short value = (short)val;

                // Mirrors IncreaseValue. For value 3, d 5 and Min 0, -2 is less than 0, so the
                // value becomes 0.
                if (value > Min)
                {
                    if (value - d < Min)
                    {
                        SetValue((short)Min);
                    }
                    else
                    {
                        SetValue((short)(value - d));
                    }
                }
            }
        }

        public override object GetValue()
        {
            // Value always has four bytes, so this returns a boxed short, which callers unbox with
            // (short).
            if (Value.Count() >= 1)
            {
                // Value is in BitConverter order, so ToInt16 decodes exactly what SetValue(short)
                // encoded.
                return BitConverter.ToInt16(new byte[] { Value[0], Value[1] }, 0);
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
                double val = Convert.ToDouble(value);
                // The plain cast truncates toward zero, so "12.7" is stored as 12.
                short res = (short)val;
                // When the read subindex is 2, the text is taken as a scaled value and converted
                // back to raw: "12.5" with Scale_Factor 0.1 gives 125. By default Math.Round
                // rounds halves to the nearest even number.
                if (Subindex_R == 2)
                    res = (short)Math.Round(val / Scale_Factor);

                SetValue(res);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void SetValue(short val)
        {
            // Reversing GetBytes gives the stored layout that the Value getter swaps back. On a
            // little-endian host 300 (0x012C) is stored as {0x01, 0x2C} and read back as {0x2C,
            // 0x01}. This writes _value directly and does not go through the Value setter.
            byte[] bytes = BitConverter.GetBytes(val).Reverse().ToArray();
            if (bytes.Count() > 0)
            {
                if (bytes.Count() > 1)
                {
                    _value = new byte[4] { bytes[0], bytes[1], 0, 0 };
                }
                else
                {
                    _value = new byte[4] { bytes[0], 0, 0, 0 };
                }
            }
            else
            {
                throw new ArgumentException(String.Format(Localization.Manager.GetText("_0_is_not_a_valid_Short_value"), val));
            }
        }
        #endregion
    }
}
