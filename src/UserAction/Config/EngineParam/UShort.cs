/*
 * Represents an engine parameter that holds an unsigned 16-bit number inside a four-byte field.
 * Value exchanges the raw bytes with the engine, and GetValue and the private SetValue convert
 * between those bytes and a ushort. ToString, IncreaseValue, DecreaseValue and SetValue(string)
 * build on that pair, applying the Min, Max and Scale_Factor limits and scaling.
 */
using System;
using System.Linq;
using Utility;

namespace UserAction.Config.EngineParam
{
    public class UShort : Base
    {
        public delegate string scale_delegate_ushort( ushort? value );

        private byte[] _value = new byte[4]; //!< Value as byte field
        private int _min;
        /// <summary>
        /// When set, ToString passes the current value to this formatter instead of applying
        /// Scale_Factor.
        /// </summary>
        public scale_delegate_ushort Scale_Func_Ushort { get; set; }

        public override byte[] Value
        {
            // The two stored bytes are swapped back and zero-padded: after SetValue(0x1234) stores
            // 12 34 00 00, this returns 34 12 00 00, which GetValue reads back as 0x1234 on a
            // little-endian machine.
            get { return new[] {_value[1] , _value[0] , (byte)0x00 , (byte)0x00}; }

            set
            {
                // Only the first two input bytes are kept, swapped; shorter input throws.
                if ( value.Count( ) >= 2 )
                {
                    _value = new[] {value[1] , value[0] , (byte)0x00 , (byte)0x00};
                    return;
                }

                throw new ArgumentException(
                                            string.Format( Localization.Manager.GetText( "_0_is_not_a_valid_UShort_value" ) ,
                                                           HexConverter.BytesToShortText( value ) ) );
            }
        }

        public override int Min
        {
            get { return _min; }

            set
            {
                //min value can only be positive
                _min = value;
                // Setting Min also overwrites the current value with Min, using the same byte
                // layout as SetValue; a negative Min wraps when cast to ushort.
                byte[] bytes = BitConverter.GetBytes( (ushort)_min ).Reverse( ).ToArray( );
                if ( bytes.Count( ) > 0 )
                {
                    if ( bytes.Count( ) > 1 )
                    {
                        _value = new[] {bytes[0] , bytes[1] , (byte)0x00 , (byte)0x00};
                    }
                    else
                    {
                        _value = new[] {bytes[0] , (byte)0x00 , (byte)0x00 , (byte)0x00};
                    }
                    return;
                }
                _value = new[] {(byte)_min , (byte)0x00 , (byte)0x00 , (byte)0x00};
            }
        }

        public override string ToString( )
        {
            // A display parameter, when set, takes precedence over both the custom formatter and
            // Scale_Factor.
            if ( Parameter_For_Display != null )
            {
                return Parameter_For_Display.ToString( );
            }
            object obj_value = GetValue( );
            if ( obj_value != null )
            {
                var num = (ushort)obj_value;
                if ( Scale_Func_Ushort != null )
                {
                    return Scale_Func_Ushort( num );
                }
                double temp = num * Scale_Factor;
                // The format 0.0# keeps one or two decimals, so 4660 × 0.1 gives 466.0 and 123 ×
                // 0.001 gives 0.12.
                return string.Format( "{0:0.0#}" , temp );
            }
            return string.Empty;
        }

        public override void IncreaseValue( int d = 1 )
        {
            object obj_value = GetValue( );
            if ( obj_value != null )
            {
                var val = (ushort)obj_value;
                // Nothing changes at or above Max; otherwise the step is clamped, so 95 + 10 with
                // Max 100 stores 100. The sum is computed as int and cannot wrap.
                if ( val < Max )
                {
                    if ( (val + d) > Max )
                    {
                        SetValue( (ushort)Max );
                        return;
                    }
                    SetValue( (ushort)(val + d) );
                }
            }
        }

        public override void DecreaseValue( int d = 1 )
        {
            object obj_value = GetValue( );
            if ( obj_value != null )
            {
                var val = (ushort)obj_value;
                if ( val > Min )
                {
                    // Clamped the same way, so 3 − 5 with Min 0 stores 0 instead of wrapping.
                    if ( (val - d) < Min )
                    {
                        SetValue( (ushort)Min );
                        return;
                    }
                    SetValue( (ushort)(val - d) );
                }
            }
        }

        public override object GetValue( )
        {
            // This class's Value always has four bytes, so a ushort is returned here.
            if ( Value.Count( ) >= 1 )
            {
                return BitConverter.ToUInt16( new[] {Value[0] , Value[1]} , 0 );
            }
            return null;
        }

        public override bool SetValue( string value )
        {
            try
            {
                // Parsed with the current culture's number format; any parse or conversion error
                // yields false.
                double val_double = Convert.ToDouble( value );
                var val = (ushort)val_double; //Subindex_R == 1
                // With Subindex_R 2 the text is taken as a scaled value, so 46.6 with Scale_Factor
                // 0.1 becomes 466; otherwise the fraction is dropped and 46.6 becomes 46. Min and
                // Max are not applied here.
                if ( Subindex_R == 2 )
                {
                    val = (ushort)Math.Round( val_double / Scale_Factor );
                }
                SetValue( val );
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void SetValue( ushort val )
        {
            // Reversing BitConverter's bytes puts the high byte first on a little-endian machine,
            // so 0x1234 is stored as 12 34 00 00.
            byte[] bytes = BitConverter.GetBytes( val ).Reverse( ).ToArray( );
            if ( bytes.Count( ) > 0 )
            {
                if ( bytes.Count( ) > 1 )
                {
                    _value = new[] {bytes[0] , bytes[1] , (byte)0x00 , (byte)0x00};
                }
                else
                {
                    _value = new[] {bytes[0] , (byte)0x00 , (byte)0x00 , (byte)0x00};
                }
                return;
            }

            throw new ArgumentException(
                                        string.Format( Localization.Manager.GetText( "_0_is_not_a_valid_UShort_value" ) , val ) );
        }
    }
}
