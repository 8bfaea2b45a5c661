/*
 * Builds a catalogue of parameter descriptors as one flat list of Byte, UShort and Short objects,
 * grouped by a Menu string. Init creates the list and passes it through six private fillers in a
 * fixed order, and each filler appends entries numbered from 1 within its own menu. Each entry
 * pairs an Index and a read subindex with limits and a unit, plus a numeric Scale_Factor, a
 * formatting delegate, or neither, for turning the raw value into display text. Coded options use
 * EditType.Select with a delegate that maps each code to a label. Some entries hold a hidden
 * read-only companion in Parameter_For_Display, and that same object is also appended to the list
 * right after its owner. Nothing is kept between calls, so every call returns new objects and new
 * delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UserAction.Config.EngineParam
{
    /// <summary>
    /// The Byte, UShort and Short built below are this namespace's own descriptor classes. Types in
    /// the enclosing namespace take precedence over names brought in by using directives, so Byte
    /// never resolves to System.Byte here.
    /// </summary>
    public static class Definitions
    {
        /// <summary>
        /// Returns a new list on every call, so callers can change entries freely without affecting
        /// later calls. The list holds the menus in filler order, and each menu's entries keep
        /// their source order.
        /// </summary>
        public static List <Base> Init()
        {
            // One shared list is passed to every filler. Entries are appended and never inserted,
            // so list position follows the order of the calls below.
            List<Base> items = new List<Base>();
            
            // The fillers run in this order, which is the order the menus appear in the list.
            // Reordering these calls reorders the whole list but not the Nr values, which restart
            // at 1 inside each filler.
            Init_ParameterChange(items);
            Init_SetOptions(items);
            Init_Adjustment(items);
            Init_SpecialAdjustment(items);
            // Hardware settings come after the special adjustments and before the hydro settings.
            // Code that walks the list by position rather than by Menu depends on this order.
            Init_HardwareSetting(items);
            Init_HydroSetting(items);
            // Nr alone does not identify an entry, because every menu has its own Nr 1. Hidden
            // companions leave Nr, Name and Menu unset, so Index together with Subindex_R is what
            // separates a companion from its owner.
            return items;
        }

        /// <summary>
        /// Fills the PARAMETER CHANGE menu with Nr 1 to 40. Every entry is a Byte with Subindex_R
        /// 1, and most use either a 0.1 Scale_Factor, the 100/255 factor, or no scale at all.
        /// </summary>
        private static void Init_ParameterChange(List<Base> items)
        {
          // With Scale_Factor 0.1, the raw range 1 to 100 corresponds to 0.1 to 10.0. No Unit is
          // given, so the scaled number is shown bare.
          items.Add(new Byte() { Nr = 1, Index = 0x20AF, Name = "ACC. TORQUE DEL.", Unit = "", Description = "", Min = 1, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 2, Index = 0x20EC, Name = "DEC. TORQUE DEL.", Unit = "", Description = "", Min = 1, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          // Here the raw range runs to 255, so the scaled maximum is 25.5 instead of 10.0. The
          // braking entries that follow use the same 1–255 range with the same factor.
          items.Add(new Byte() { Nr = 3, Index = 0x2000, Name = "ACCELER. DELAY", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 4, Index = 0x200B, Name = "RELEASE BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 5, Index = 0x20DC, Name = "TILLER BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 6, Index = 0x200C, Name = "INVERS. BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 7, Index = 0x20ED, Name = "DECEL. BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 8, Index = 0x200D, Name = "PEDAL BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 9, Index = 0x2010, Name = "SPEED LIMIT BRK.", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          // This is the only entry in this group whose Index falls in the 0x50xx block. It still
          // uses the same limits and scale as the braking rows above.
          items.Add(new Byte() { Nr = 10, Index = 0x50F1, Name = "STEER BRAKING", Unit = "", Description = "", Min = 1, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          // There is no Scale_Factor, so the raw byte is the percentage itself, from 0 to 100. The
          // forward and backward maximum speeds share these limits.
          items.Add(new Byte() { Nr = 11, Index = 0x201E, Name = "MAX SPEED FORW", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 12, Index = 0x201F, Name = "MAX SPEED BACK", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          // The two cutback speeds and H&S CUTBACK reject raw values below 10, so none of them can
          // be set under 10 %.
          items.Add(new Byte() { Nr = 13, Index = 0x2015, Name = "CUTBACK SPEED 1", Unit = "%", Description = "", Min = 10, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 14, Index = 0x2016, Name = "CUTBACK SPEED 2", Unit = "%", Description = "", Min = 10, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 15, Index = 0x20B5, Name = "H&S CUTBACK", Unit = "%", Description = "", Min = 10, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 16, Index = 0x20B4, Name = "CTB. STEER ALARM", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 17, Index = 0x50F3, Name = "CURVE SPEED 1", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 18, Index = 0x201D, Name = "CURVE CUTBACK", Unit = "%", Description = "", Min = 1, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          // With a 0.1 factor, Min 6 and Max 250 give a range of 0.6 Hz to 25.0 Hz. Unlike most Hz
          // rows in this menu, this one is scaled.
          items.Add(new Byte() { Nr = 19, Index = 0x20D9, Name = "FREQUENCY CREEP", Unit = "Hz", Description = "", Min = 6, Max = 250, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          // 0.39215686274509803 is 100/255, so the full byte range maps onto 0 to 100 %. For
          // example, 255 becomes 100 and 128 becomes about 50.2.
          items.Add(new Byte() { Nr = 20, Index = 0x20B7, Name = "TORQUE CREEP", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.39215686274509803 });
          items.Add(new Byte() { Nr = 21, Index = 0x203F, Name = "MAX. CURRENT TRA", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 22, Index = 0x2040, Name = "MAX. CURRENT BRK", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          // The three unitless smoothing values allow raw 10 to 50, which with a 0.1 factor is 1.0
          // to 5.0. The two Hz-unit smoothing rows are unscaled and allow 3 to 100.
          items.Add(new Byte() { Nr = 23, Index = 0x20D1, Name = "ACC SMOOTH", Unit = "", Description = "", Min = 10, Max = 50, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 24, Index = 0x20D2, Name = "INV SMOOTH", Unit = "", Description = "", Min = 10, Max = 50, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 25, Index = 0x20D3, Name = "STOP SMOOTH", Unit = "Hz", Description = "", Min = 3, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 26, Index = 0x20D5, Name = "BRK SMOOTH", Unit = "", Description = "", Min = 10, Max = 50, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 27, Index = 0x20D7, Name = "STOP BRK SMOOTH", Unit = "Hz", Description = "", Min = 3, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 28, Index = 0x20BE, Name = "BACKING SPEED", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
          // Unlike the backing speed above it, the backing time is scaled by 0.1, so raw 0 to 100
          // means 0.0 to 10.0.
          items.Add(new Byte() { Nr = 29, Index = 0x203B, Name = "BACKING TIME", Unit = "", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          // Scaling here lives only in the delegate; no Scale_Factor is set. Raw 150 gives 1.5,
          // which the "0.00" format shows as "1.50", and 255 shows as "2.55". The delegate reads
          // value.Value without checking, so an empty nullable throws InvalidOperationException,
          // whereas the lookup delegates further down check HasValue first.
          items.Add(new Byte() { Nr = 30, Index = 0x2037, Name = "EB. ENGAGE DELAY", Unit = "", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Scale_Func = delegate (byte? value) { return string.Format("{0:0.00}", Math.Round((float)value.Value * 0.01, 2)); }, Subindex_R = 1 });//Scale = 0.01 ***
          items.Add(new Byte() { Nr = 31, Index = 0x2038, Name = "AUXILIARY TIME", Unit = "", Description = "", Min = 0, Max = 100, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.1 });
          items.Add(new Byte() { Nr = 32, Index = 0x20FE, Name = "ROLLING DW SPEED", Unit = "Hz", Description = "", Min = 1, Max = 50, Menu = "PARAMETER CHANGE", Subindex_R = 1 });
         
          // The EVP minimum and maximum use the 100/255 factor, so raw 255 is shown as 100 %.
          items.Add(new Byte() { Nr = 33, Index = 0x20F6, Name = "MIN EVP", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.39215686274509803 });
          items.Add(new Byte() { Nr = 34, Index = 0x20F5, Name = "MAX EVP", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.39215686274509803 });
          // The delegate multiplies by 0.05 and always prints two decimals. For example, raw 10
          // gives "0.50" and raw 255 gives "12.75". The close delay and both EVP2 delays use the
          // same formula.
          items.Add(new Byte() { Nr = 35, Index = 0x20FA, Name = "EVP OPEN DELAY", Unit = "", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Scale_Func = delegate (byte? value) { return string.Format("{0:0.00}", Math.Round((float)value.Value * 0.05, 2)); }, Subindex_R = 1 });//Scale = 0.05 ***
          items.Add(new Byte() { Nr = 36, Index = 0x20F9, Name = "EVP CLOSE DELAY", Unit = "", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Scale_Func = delegate (byte? value) { return string.Format("{0:0.00}", Math.Round((float)value.Value * 0.05, 2)); }, Subindex_R = 1 });//Scale = 0.05 ***
          // The second EVP set mirrors the first: the 100/255 factor for its limits and the 0.05
          // delegate for its delays. Its Index values sit in the 0x50Dx range.
          items.Add(new Byte() { Nr = 37, Index = 0x50DB, Name = "MIN EVP2", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.39215686274509803 });
          items.Add(new Byte() { Nr = 38, Index = 0x50DA, Name = "MAX EVP2", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Subindex_R = 1, Scale_Factor = 0.39215686274509803 });
          items.Add(new Byte() { Nr = 39, Index = 0x50D9, Name = "EVP2 OPEN DELAY", Unit = "", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Scale_Func = delegate (byte? value) { return string.Format("{0:0.00}", Math.Round((float)value.Value * 0.05, 2)); }, Subindex_R = 1 });//Scale = 0.05 ***
          items.Add(new Byte() { Nr = 40, Index = 0x50D8, Name = "EVP2 CLOSE DELAY", Unit = "", Description = "", Min = 0, Max = 255, Menu = "PARAMETER CHANGE", Scale_Func = delegate (byte? value) { return string.Format("{0:0.00}", Math.Round((float)value.Value * 0.05, 2)); }, Subindex_R = 1 });//Scale = 0.05 ***
      }

        /// <summary>
        /// Fills SET OPTIONS with Nr 1 to 35. Most rows are Select entries whose delegate has one
        /// label per code from Min to Max, matching the Description text. The few rows without a
        /// delegate show raw numbers.
        /// </summary>
        private static void Init_SetOptions(List<Base> items)
        {
          // The three HM option rows take codes 0 to 6 but have no delegate or Select type, so the
          // value is shown and edited as a plain number.
          items.Add(new Byte() { Nr = 1, Index = 0x510C, Name = "HM DISPLAY OPT.", Unit = "", Description = "", Min = 0, Max = 6, Menu = "SET OPTIONS", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 2, Index = 0x510D, Name = "HM CUSTOM 1 OPT.", Unit = "", Description = "", Min = 0, Max = 6, Menu = "SET OPTIONS", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 3, Index = 0x510E, Name = "HM CUSTOM 2 OPT.", Unit = "", Description = "", Min = 0, Max = 6, Menu = "SET OPTIONS", Subindex_R = 1 });
          // The delegate turns code 1 into "HANDLE". A code outside 0 to 2, such as 5, misses
          // every case and falls through to value.ToString(), which gives "5". A null value skips
          // the switch and reaches the same call.
          items.Add(new Byte() { Nr = 4, Index = 0x2069, Name = "TILL/SEAT SWITCH", Unit = "level", Description = "0: SEAT 1: HANDLE 2: DEADMAN", Min = 0, Max = 2, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "SEAT"; case 1: return "HANDLE"; case 2: return "DEADMAN"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // This is the two-state lookup used throughout the file: 0 shows as "OFF" and 1 as "ON",
          // and any other byte is shown as its digits.
          items.Add(new Byte() { Nr = 5, Index = 0x50EE, Name = "EB ON TILLER BRK", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The Unit is "level", but there is no delegate or Select type, so codes 0 to 3 appear
          // as bare numbers rather than labels.
          items.Add(new Byte() { Nr = 6, Index = 0x2079, Name = "BATTERY CHECK", Unit = "level", Description = "", Min = 0, Max = 3, Menu = "SET OPTIONS", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 7, Index = 0x20E9, Name = "STOP ON RAMP", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 8, Index = 0x513B, Name = "PULL IN BRAKING", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 9, Index = 0x513C, Name = "SOFT LANDING", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The four labels cover Min 0 to Max 3. If Max is raised, a matching case must be added,
          // or the new code is shown as its number.
          items.Add(new Byte() { Nr = 10, Index = 0x2064, Name = "QUICK INVERSION", Unit = "level", Description = "0: NONE 1: BELLY 2: TIMED 3: BRAKE", Min = 0, Max = 3, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "BELLY"; case 2: return "TIMED"; case 3: return "BRAKE"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 11, Index = 0x5135, Name = "PEDAL BRK ANALOG", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 12, Index = 0x50B6, Name = "HARD & SOFT", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 13, Index = 0x5157, Name = "HB ON / SR OFF", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The two potentiometer-type rows have different upper limits, 12 and 15, and no label
          // table, so they are edited numerically.
          items.Add(new Byte() { Nr = 14, Index = 0x50FA, Name = "MAIN POT. TYPE", Unit = "", Description = "", Min = 0, Max = 12, Menu = "SET OPTIONS", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 15, Index = 0x50CF, Name = "AUX POT. TYPE", Unit = "", Description = "", Min = 0, Max = 15, Menu = "SET OPTIONS", Subindex_R = 1 });
          // Codes 0 to 5 map to six labels. Codes 2 to 5 all read "OPTION #n", and n is one lower
          // than the code, so code 2 is "OPTION #1".
          items.Add(new Byte() { Nr = 16, Index = 0x20F1, Name = "SET MOT.TEMPERAT", Unit = "level", Description = "0: NONE 1: DIGITAL 2: OPTION #1 3: OPTION #2 4: OPTION #3 5: OPTION #4", Min = 0, Max = 5, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "DIGITAL"; case 2: return "OPTION #1"; case 3: return "OPTION #2"; case 4: return "OPTION #3"; case 5: return "OPTION #4"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // Codes 1 and 2 show as option labels and code 3 as "ANALOG". The cases follow the
          // Description string exactly.
          items.Add(new Byte() { Nr = 17, Index = 0x50EF, Name = "STEERING TYPE", Unit = "level", Description = "0: NONE 1: OPTION #1 2: OPTION #2 3: ANALOG", Min = 0, Max = 3, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "OPTION #1"; case 2: return "OPTION #2"; case 3: return "ANALOG"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 18, Index = 0x20B9, Name = "M.C. FUNCTION", Unit = "level", Description = "0: OFF 1: ON 2: OPTION #1 3: OPTION #2", Min = 0, Max = 3, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; case 2: return "OPTION #1"; case 3: return "OPTION #2"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // ABSENT/PRESENT is a second two-state vocabulary next to OFF/ON. Which one an entry
          // uses is decided only by its own delegate.
          items.Add(new Byte() { Nr = 19, Index = 0x50EB, Name = "EBRAKE ON APPL.", Unit = "", Description = "0: ABSENT 1: PRESENT", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "PRESENT"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 20, Index = 0x20EF, Name = "AUX OUT FUNCTION", Unit = "", Description = "0: NONE 1: BRAKE", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "BRAKE"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 21, Index = 0x20DF, Name = "ACCEL MODULATION", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // Both EVP type rows use the same three-label table, NONE, DIGITAL and ANALOG, for codes
          // 0 to 2.
          items.Add(new Byte() { Nr = 22, Index = 0x20E6, Name = "EVP TYPE", Unit = "level", Description = "0: NONE 1: DIGITAL 2: ANALOG", Min = 0, Max = 2, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "DIGITAL"; case 2: return "ANALOG"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 23, Index = 0x20AC, Name = "EVP2 TYPE", Unit = "level", Description = "0: NONE 1: DIGITAL 2: ANALOG", Min = 0, Max = 2, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "DIGITAL"; case 2: return "ANALOG"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // EV1 allows four codes with option labels, while EV2 to EV5 below allow only 0 and 1
          // with ABSENT/DIGITAL.
          items.Add(new Byte() { Nr = 24, Index = 0x20D4, Name = "EV1", Unit = "level", Description = "0: ABSENT 1: OPTION #1 2: OPTION #2 3: OPTION #3", Min = 0, Max = 3, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "OPTION #1"; case 2: return "OPTION #2"; case 3: return "OPTION #3"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 25, Index = 0x50B9, Name = "EV2", Unit = "", Description = "0: ABSENT 1: DIGITAL", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "DIGITAL"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 26, Index = 0x50BA, Name = "EV3", Unit = "", Description = "0: ABSENT 1: DIGITAL", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "DIGITAL"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 27, Index = 0x50BC, Name = "EV4", Unit = "", Description = "0: ABSENT 1: DIGITAL", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "DIGITAL"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 28, Index = 0x50C2, Name = "EV5", Unit = "", Description = "0: ABSENT 1: DIGITAL", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "DIGITAL"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 29, Index = 0x50FB, Name = "HIGH DYNAMIC", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 30, Index = 0x50C1, Name = "HORN", Unit = "", Description = "0: ABSENT 1: DIGITAL", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "DIGITAL"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 31, Index = 0x50CC, Name = "INVERSION MODE", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // DISPLAY TYPE takes codes 0 to 9 with no labels, so the raw code is displayed.
          items.Add(new Byte() { Nr = 32, Index = 0x50AC, Name = "DISPLAY TYPE", Unit = "level", Description = "", Min = 0, Max = 9, Menu = "SET OPTIONS", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 33, Index = 0x513E, Name = "COMMAND FROM CAN", Unit = "", Description = "0: ABSENT 1: PRESENT", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ABSENT"; case 1: return "PRESENT"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // Three codes are allowed; code 2 shows as "OPTION #1".
          items.Add(new Byte() { Nr = 34, Index = 0x50FC, Name = "ABS.SENS.ACQUIRE", Unit = "level", Description = "0: OFF 1: ON 2: OPTION #1", Min = 0, Max = 2, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; case 2: return "OPTION #1"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 35, Index = 0x5158, Name = "SWAP BRAKE LOGIC", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SET OPTIONS", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });

        }

        /// <summary>
        /// Fills ADJUSTMENT with Nr 1 to 47, plus four hidden companions. Many rows are marked
        /// ReadOnly with an "acquire" description, which leaves them unchanged through this list's
        /// edit settings.
        /// </summary>
        private static void Init_Adjustment(List<Base> items)
        {
          // The editable Byte at subindex 1 carries a hidden, read-only UShort at the same Index,
          // subindex 2. The companion has no scale, so its raw value is shown as is.
          items.Add(new Byte() { Nr = 1, Index = 0x50BF, Name = "SET BATTERY", Unit = "V", Description = "", Min = 0, Max = 9, Menu = "ADJUSTMENT", Subindex_R = 1, Parameter_For_Display = new UShort() { Index = 0x50BF, Subindex_R = 2, ReadOnly = true, Hidden = true } }); 
          // Last() returns the SET BATTERY row only because it was added on the line just above.
          // Any Add placed between the two lines would attach the wrong companion. The same object
          // ends up both in the owner's Parameter_For_Display and as its own list entry.
          items.Add(items.Last().Parameter_For_Display);
          // No Min or Max is set, and the entry is read-only at subindex 2. Both the delegate and
          // Scale_Factor apply 0.01: raw 1234 formats as "12.34" and raw 2400 as "24.0", because
          // "0.0#" keeps one decimal and drops a trailing second zero.
          items.Add(new UShort() { Nr = 2, Index = 0x50C0, Name = "ADJUST KEY VOLT.", Unit = "V", Description = "acquire", Menu = "ADJUSTMENT", Subindex_R = 2, ReadOnly = true, Scale_Func_Ushort = delegate (ushort? value) { return string.Format("{0:0.0#}", Math.Round((float)value.Value * 0.01, 2)); }, Scale_Factor = 0.01 });
          // Formatting here is the same as for the key voltage on the line above; only the Index
          // differs.
          items.Add(new UShort() { Nr = 3, Index = 0x50C7, Name = "ADJUST BATTERY", Unit = "V", Description = "acquire", Menu = "ADJUSTMENT", Subindex_R = 2, ReadOnly = true, Scale_Func_Ushort = delegate (ushort? value) { return string.Format("{0:0.0#}", Math.Round((float)value.Value * 0.01, 2)); }, Scale_Factor = 0.01 });
          // The delegate maps codes 0 to 6 to voltage labels from "12" to "80", so code 3 shows as
          // "40". Unlike the other label tables, this entry sets no Edit_Type, so it keeps
          // whatever default Base gives it.
          items.Add(new Byte() { Nr = 4, Index = 0x50CB, Name = "SET POSITIVE PEB", Unit = "V", Description = "", Min = 0, Max = 6, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "12"; case 1: return "24"; case 2: return "36"; case 3: return "40"; case 4: return "48"; case 5: return "72"; case 6: return "80"; } } return value.ToString(); }, Subindex_R = 1 });
          // The Unit string "(0-100)" and the "unscaled" description agree with the missing scale.
          // The two pedal brake limits are read-only bytes from 0 to 100.
          items.Add(new Byte() { Nr = 5, Index = 0x5136, Name = "SET  PBRK.  MIN", Unit = "(0-100)", Description = "unscaled, acquire", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 6, Index = 0x5137, Name = "SET  PBRK.  MAX", Unit = "(0-100)", Description = "unscaled, acquire", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          // The four lift and lower rows are read-only raw bytes covering the full 0 to 255 range.
          items.Add(new Byte() { Nr = 7, Index = 0x50CE, Name = "MIN LIFT DC", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 8, Index = 0x20FD, Name = "MAX LIFT DC", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 9, Index = 0x20FC, Name = "MIN LOWER", Unit = "(0-255)", Description = "unscaled, ,acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 10, Index = 0x20FB, Name = "MAX LOWER", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          // The zero zone and the three X/Y throttle map pairs are all unscaled percentages from 0
          // to 100 at subindex 1.
          items.Add(new Byte() { Nr = 11, Index = 0x20DD, Name = "THROTTLE 0 ZONE", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 12, Index = 0x20E0, Name = "THROTTLE X1 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 13, Index = 0x20E1, Name = "THROTTLE Y1 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 14, Index = 0x50B0, Name = "THROTTLE X2 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 15, Index = 0x50B1, Name = "THROTTLE Y2 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 16, Index = 0x50B2, Name = "THROTTLE X3 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 17, Index = 0x50B3, Name = "THROTTLE Y3 MAP", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 2 });
          // The owner is an editable Byte from 0 to 255, and the hidden companion at subindex 2 is
          // a signed Short scaled by 0.1. For example, a companion value of -15 would show as -1.5
          // %.
          items.Add(new Byte() { Nr = 18, Index = 0x20B2, Name = "BAT. MIN ADJ.", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, Parameter_For_Display = new Short() { Index = 0x20B2, Subindex_R = 2, Scale_Factor = 0.1, ReadOnly = true, Hidden = true } });
          // Appends the BAT. MIN ADJ. companion right after its owner. This depends on Last()
          // still pointing at the row added just above.
          items.Add(items.Last().Parameter_For_Display);
          // BAT. MAX ADJ. uses the same owner/companion layout and scale as the minimum above.
          items.Add(new Byte() { Nr = 19, Index = 0x20B1, Name = "BAT. MAX ADJ.", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, Parameter_For_Display = new Short() { Index = 0x20B1, Subindex_R = 2, Scale_Factor = 0.1, ReadOnly = true, Hidden = true } });
          items.Add(items.Last().Parameter_For_Display);
          // The startup adjustment follows the same pattern: a Byte owner, then a hidden
          // 0.1-scaled Short at subindex 2, appended on the next line.
          items.Add(new Byte() { Nr = 20, Index = 0x20F7, Name = "BDI ADJ STARTUP", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, Parameter_For_Display = new Short() { Index = 0x20F7, Subindex_R = 2, Scale_Factor = 0.1, ReadOnly = true, Hidden = true } });
          items.Add(items.Last().Parameter_For_Display);
          items.Add(new Byte() { Nr = 21, Index = 0x50C4, Name = "BDI RESET", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          // The low-battery threshold is limited to 1 to 50 %. The value 0 is rejected because Min
          // is 1.
          items.Add(new Byte() { Nr = 22, Index = 0x50F0, Name = "BATT.LOW TRESHLD", Unit = "%", Description = "", Min = 1, Max = 50, Menu = "ADJUSTMENT", Subindex_R = 1 });
          // Unlike the rows that set a 100/255 Scale_Factor, this one rounds inside the delegate
          // to one decimal. Raw 255 prints as "100.0" and raw 128 as "50.2".
          items.Add(new Byte() { Nr = 23, Index = 0x5155, Name = "BAT.ENERGY SAVER", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { return string.Format("{0:0.0}", Math.Round((float)value.Value * 0.39215686274509803, 1)); }, Subindex_R = 1 });
          // The three steering voltage rows are read-only raw bytes, as their "(0-255)" unit says.
          items.Add(new Byte() { Nr = 24, Index = 0x50E2, Name = "STEER RIGHT VOLT", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 25, Index = 0x50E3, Name = "STEER LEFT VOLT", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          items.Add(new Byte() { Nr = 26, Index = 0x50E4, Name = "STEER ZERO VOLT", Unit = "(0-255)", Description = "unscaled, acquire", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true });
          // The two maximum angles allow 0 to 90 degrees unscaled. The dead angle below allows 1
          // to 50, and both steer angles allow 1 to 90.
          items.Add(new Byte() { Nr = 27, Index = 0x50E5, Name = "MAX ANGLE RIGHT", Unit = "°", Description = "", Min = 0, Max = 90, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 28, Index = 0x50E6, Name = "MAX ANGLE LEFT", Unit = "°", Description = "", Min = 0, Max = 90, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 29, Index = 0x50F2, Name = "STEER DEAD ANGLE", Unit = "°", Description = "", Min = 1, Max = 50, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 30, Index = 0x50F4, Name = "STEER ANGLE 1", Unit = "°", Description = "", Min = 1, Max = 90, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 31, Index = 0x50F5, Name = "STEER ANGLE 2", Unit = "°", Description = "", Min = 1, Max = 90, Menu = "ADJUSTMENT", Subindex_R = 1 });
          // SPEED FACTOR is an unscaled byte from 0 to 255 with no unit.
          items.Add(new Byte() { Nr = 32, Index = 0x50CA, Name = "SPEED FACTOR", Unit = "", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 33, Index = 0x50C9, Name = "SPEED ON MDI", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 34, Index = 0x20EA, Name = "LOAD HM FROM MDI", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 35, Index = 0x20E4, Name = "CHECK UP DONE", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // Codes 1 to 3 show as OPTION #1 to #3 and code 0 as "NONE".
          items.Add(new Byte() { Nr = 36, Index = 0x20E5, Name = "CHECK UP TYPE", Unit = "level", Description = "0: NONE 1: OPTION #1 2: OPTION #2 3: OPTION #3", Min = 0, Max = 3, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "OPTION #1"; case 2: return "OPTION #2"; case 3: return "OPTION #3"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The four MC/EB voltage rows and their reductions are unscaled percentages from 0 to
          // 100.
          items.Add(new Byte() { Nr = 37, Index = 0x20B8, Name = "MC VOLTAGE", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 38, Index = 0x20BA, Name = "MC VOLTAGE RED.", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 39, Index = 0x20F4, Name = "EB VOLTAGE", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 40, Index = 0x20F3, Name = "EB VOLTAGE RED.", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1 });
          // The product is computed in float, then rounded as a double to one decimal and
          // converted with ToString() with no format. Trailing zeros therefore disappear: 255
          // gives "100", 128 gives "50.2" and 0 gives "0". The decimal separator follows the
          // current culture.
          items.Add(new Byte() { Nr = 41, Index = 0x20F8, Name = "PWM EV2", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { return Math.Round((double)(value.Value * 100f / 255f), 1).ToString(); }, Subindex_R = 1 });//Scale = 100 /255 ***
          items.Add(new Byte() { Nr = 42, Index = 0x50AB, Name = "PWM EV3", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { return Math.Round((double)(value.Value * 100f / 255f), 1).ToString(); }, Subindex_R = 1 });//Scale = 100 /255 ***
          // Temperatures are unscaled degrees. The warning limit allows 60 to 175 and the stop
          // limit below allows 60 to 190.
          items.Add(new Byte() { Nr = 43, Index = 0x50EC, Name = "MAX. MOTOR TEMP.", Unit = "°C", Description = "", Min = 60, Max = 175, Menu = "ADJUSTMENT", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 44, Index = 0x50ED, Name = "STOP MOTOR TEMP.", Unit = "°C", Description = "", Min = 60, Max = 190, Menu = "ADJUSTMENT", Subindex_R = 1 });
          // This uses the same 100/255 delegate as the PWM rows, so a raw 51 is shown as "20".
          items.Add(new Byte() { Nr = 45, Index = 0x5154, Name = "MOT.T. T.CUTBACK", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "ADJUSTMENT", Scale_Func = delegate (byte? value) { return Math.Round((double)(value.Value * 100f / 255f), 1).ToString(); }, Subindex_R = 1 });//Scale = 100 /255 ***
          // A UShort is used because the range goes beyond a byte. With the 0.1 factor, raw 3600
          // corresponds to 360.0°.
          items.Add(new UShort() { Nr = 46, Index = 0x50F8, Name = "MAN.OFFSET ANGLE", Unit = "°", Description = "", Min = 0, Max = 3600, Menu = "ADJUSTMENT", Subindex_R = 1, Scale_Factor = 0.1 });//Scale = 0.1 ***
          // VACC SETTING is read-only and unscaled at 0 to 100, like the pedal brake limits.
          items.Add(new Byte() { Nr = 47, Index = 0x2050, Name = "VACC SETTING", Unit = "(0-100)", Description = "unscaled, acquire", Min = 0, Max = 100, Menu = "ADJUSTMENT", Subindex_R = 1, ReadOnly = true }); 
        }

        /// <summary>
        /// Fills SPECIAL ADJUST. with Nr 1 to 24, plus three hidden companions. The menu mixes
        /// read-only UShort readings at subindex 2 with editable Byte settings.
        /// </summary>
        private static void Init_SpecialAdjustment(List<Base> items)
        {
          // The two adjustment readings are read-only UShorts from 0 to 1024. With a 0.1 factor,
          // the top value is 102.4 %.
          items.Add(new UShort() { Nr = 1, Index = 0x209F, Name = "ADJUSTMENT #01", Unit = "%", Description = "", Min = 0, Max = 1024, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true, Scale_Factor = 0.1 });//Scale = 0.1 ***
          items.Add(new UShort() { Nr = 2, Index = 0x209E, Name = "ADJUSTMENT #02", Unit = "%", Description = "", Min = 0, Max = 1024, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true, Scale_Factor = 0.1 });//Scale = 0.1 ***
          // The current-sensor compensation and the fallback switch below are two-state OFF/ON
          // selectors.
          items.Add(new Byte() { Nr = 3, Index = 0x209B, Name = "CURR. SENS. COMP", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          items.Add(new Byte() { Nr = 4, Index = 0x209A, Name = "DIS.CUR.FALLBACK", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The current, temperature and battery-range readings are read-only UShorts. Only the
          // battery range reads subindex 1.
          items.Add(new UShort() { Nr = 5, Index = 0x208E, Name = "SET CURRENT", Unit = "A", Description = "", Min = 0, Max = 2, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true });
          items.Add(new UShort() { Nr = 6, Index = 0x208D, Name = "SET TEMPERATURE", Unit = "°C", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true });
          items.Add(new UShort() { Nr = 7, Index = 0x510B, Name = "HW BATTERY RANGE", Unit = "(0-4)", Description = "unscaled", Min = 0, Max = 4, Menu = "SPECIAL ADJUST.", Subindex_R = 1, ReadOnly = true });
          // This read-only byte is shown through the same 100/255 delegate as the PWM rows, but no
          // Unit is set. Raw 255 is shown as "100".
          items.Add(new Byte() { Nr = 8, Index = 0x20BF, Name = "DUTY PWM CTRAP", Unit = "", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { return Math.Round((double)(value.Value * 100f / 255f), 1).ToString(); }, Subindex_R = 1, ReadOnly = true });//Scale = 100 /255 ***
          // The two PWM frequency readings allow 0 to 2, and FREQ TO SWITCH below allows 5 to 255.
          // All three are read-only UShorts at subindex 2.
          items.Add(new UShort() { Nr = 9, Index = 0x50AA, Name = "PWM AT LOW FREQ", Unit = "Hz", Description = "", Min = 0, Max = 2, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true });
          items.Add(new UShort() { Nr = 10, Index = 0x50A9, Name = "PWM AT HIGH FREQ", Unit = "Hz", Description = "", Min = 0, Max = 2, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true });
          items.Add(new UShort() { Nr = 11, Index = 0x50A8, Name = "FREQ TO SWITCH", Unit = "Hz", Description = "", Min = 5, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 2, ReadOnly = true });
          // The editable Byte allows 0 to 9, while its hidden UShort companion is shown through
          // the 0.392 delegate. A companion value of 128 gives 50.176, which the "0.0" format
          // shows as "50.2". The companion also sets Scale_Factor 0.392 alongside the delegate.
          items.Add(new Byte() { Nr = 12, Index = 0x20E8, Name = "DITHER AMPLITUDE", Unit = "%", Description = "", Min = 0, Max = 9, Menu = "SPECIAL ADJUST.", Subindex_R = 1, Parameter_For_Display = new UShort() { Index = 0x20E8, Subindex_R = 2, ReadOnly = true, Scale_Func_Ushort = delegate (ushort? value) { return String.Format("{0:0.0}", Math.Round((float)value.Value * 0.392, 1)); }, Hidden = true, Scale_Factor = 0.392 } });//Scale = 0.392 ***
          // Appends the dither-amplitude companion. It has to follow its owner directly for Last()
          // to return the right object.
          items.Add(items.Last().Parameter_For_Display);
          // The owner is again a 0–9 Byte. Its companion is a UShort scaled by 0.1, so a companion
          // value of 250 is shown as 25.0 Hz.
          items.Add(new Byte() { Nr = 13, Index = 0x20E7, Name = "DITHER FREQUENCY", Unit = "Hz", Description = "", Min = 0, Max = 9, Menu = "SPECIAL ADJUST.", Subindex_R = 1, Parameter_For_Display = new UShort() { Index = 0x20E7, Subindex_R = 2, ReadOnly = true, Scale_Factor = 0.1, Hidden = true } });//Scale = 0.1 ***
          // Appends the dither-frequency companion straight after its owner.
          items.Add(items.Last().Parameter_For_Display);
          items.Add(new Byte() { Nr = 14, Index = 0x20D6, Name = "HIGH ADDRESS", Unit = "", Description = "", Min = 0, Max = 1, Menu = "SPECIAL ADJUST.", Subindex_R = 2 });
          // Unlike the other companions, this one is a Byte, not a UShort or Short. It has the
          // same Index, subindex 2, is read-only and hidden, and has no scale.
          items.Add(new Byte() { Nr = 15, Index = 0x50AE, Name = "CAN BUS SPEED", Unit = "", Description = "", Min = 0, Max = 6, Menu = "SPECIAL ADJUST.", Subindex_R = 1, Parameter_For_Display = new Byte() { Index = 0x50AE, Subindex_R = 2, ReadOnly = true, Hidden = true } });
          // Appends the CAN bus speed companion immediately after its owner, relying on Last() as
          // above.
          items.Add(items.Last().Parameter_For_Display);
          items.Add(new Byte() { Nr = 16, Index = 0x5138, Name = "EXTENDED FORMAT", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // DEBUG CANMESSAGE takes levels 0 to 15 as a plain number with no label table.
          items.Add(new Byte() { Nr = 17, Index = 0x20B0, Name = "DEBUG CANMESSAGE", Unit = "level", Description = "", Min = 0, Max = 15, Menu = "SPECIAL ADJUST.", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 18, Index = 0x20BD, Name = "SAFETY LEVEL", Unit = "level", Description = "", Min = 0, Max = 3, Menu = "SPECIAL ADJUST.", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 19, Index = 0x50AD, Name = "RS232 CONSOLLE", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // The delegate computes value × 510 / 255, which is value × 2. At the Max of 63 it
          // prints "126" and at 1 it prints "2"; results are whole numbers, so no decimals appear.
          items.Add(new Byte() { Nr = 20, Index = 0x50DD, Name = "2ND SDO ID OFST", Unit = "", Description = "scaling = value * 510 / 255", Min = 0, Max = 63, Menu = "SPECIAL ADJUST.", Scale_Func = delegate (byte? value) { return Math.Round((double)(value.Value * 510f / 255f), 1).ToString(); }, Subindex_R = 1 });
          // The four VDC limits are raw bytes from 0 to 255 with no scale, even though the Unit is
          // %.
          items.Add(new Byte() { Nr = 21, Index = 0x50A5, Name = "VDC START UP LIM", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 22, Index = 0x50A6, Name = "VDC UP LIMIT", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 23, Index = 0x50A3, Name = "VDC START DW LIM", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 1 });
          items.Add(new Byte() { Nr = 24, Index = 0x50A4, Name = "VDC DW LIMIT", Unit = "%", Description = "", Min = 0, Max = 255, Menu = "SPECIAL ADJUST.", Subindex_R = 1 }); 
 
        }

        /// <summary>
        /// Fills HARDWARE SETTING with Nr 1 to 64, plus one hidden companion. Several rows turn the
        /// descriptions' "value * N/255" rules into whole Scale_Factor values.
        /// </summary>
        private static void Init_HardwareSetting(List<Base> items)
        {
            // The description's 2550/255 reduces to 10, which is the Scale_Factor. So the Max of
            // 60 corresponds to 600 Hz.
            items.Add(new Byte() { Nr = 1, Index = 0x20B3, Name = "TOP MAX SPEED", Unit = "Hz", Description = "scaling = value * 2550 Hz/255", Min = 0, Max = 60, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 10 });
            // These two configuration rows take codes 0 to 2 and 0 to 6 as plain numbers, without
            // labels.
            items.Add(new Byte() { Nr = 2, Index = 0x50B4, Name = "CONF.POSITIVE LC", Unit = "", Description = "", Min = 0, Max = 2, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 3, Index = 0x50FD, Name = "FEEDBACK SENSOR", Unit = "", Description = "", Min = 0, Max = 6, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // With a 0.1 factor, raw 0 to 255 is shown as 0.0° to 25.5°.
            items.Add(new Byte() { Nr = 4, Index = 0x5153, Name = "SENSOR ANGLE DEL", Unit = "°", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 0.1 });//Scale = 0.1 ***
            // The Byte owner here has no scale of its own. Its hidden Short companion at subindex
            // 2 carries the 0.1 factor, so a companion value of 45 reads as 4.5°.
            items.Add(new Byte() { Nr = 5, Index = 0x5156, Name = "ANGLE IDRMS COMP", Unit = "°", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Parameter_For_Display = new Short() { Index = 0x5156, Subindex_R = 2, Scale_Factor = 0.1, ReadOnly = true, Hidden = true } });//Scale = 0.1 ***
            // Appends the only companion in this menu, directly after its owner.
            items.Add(items.Last().Parameter_For_Display);
            items.Add(new Byte() { Nr = 6, Index = 0x20BB, Name = "POSITIVE E.B.", Unit = "", Description = "", Min = 0, Max = 2, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 7, Index = 0x20E2, Name = "DIAG. ROTOR LOCK", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // This delegate reverses the usual mapping: 0 shows as "ON" and 1 as "OFF". No
            // Description states the codes, so the delegate is the only place that defines them.
            items.Add(new Byte() { Nr = 8, Index = 0x5143, Name = "DIAG. LC  CLOSED", Unit = "", Description = "", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ON"; case 1: return "OFF"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // This uses the same reversed mapping as the row above: 0 reads "ON" and 1 reads
            // "OFF".
            items.Add(new Byte() { Nr = 9, Index = 0x5144, Name = "DIAG. LC  OPEN", Unit = "", Description = "", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "ON"; case 1: return "OFF"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // A UShort allows up to 32000, with no scale applied to the Hz value.
            items.Add(new UShort() { Nr = 10, Index = 0x514D, Name = "REST MONITOR SPD", Unit = "Hz", Description = "", Min = 0, Max = 32000, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // The jump-sensor threshold is an unscaled byte in Hz.
            items.Add(new Byte() { Nr = 11, Index = 0x5148, Name = "DIAG.JUMP SENSOR", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // The four compensation and weakening switches that start here all use the standard
            // mapping, where 0 is "OFF" and 1 is "ON".
            items.Add(new Byte() { Nr = 12, Index = 0x2035, Name = "DEAD TIME COMP.", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            items.Add(new Byte() { Nr = 13, Index = 0x50B8, Name = "DECOUPLING Q-D", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            items.Add(new Byte() { Nr = 14, Index = 0x5115, Name = "DC-LINK COMP.", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            items.Add(new Byte() { Nr = 15, Index = 0x20E3, Name = "ENABLE WEAKENING", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // This row has no Description, but its delegate still maps 0 and 1 to OFF/ON like its
            // neighbours.
            items.Add(new Byte() { Nr = 16, Index = 0x20AB, Name = "ENABLE  MOTION", Unit = "", Description = "", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0:return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            items.Add(new Byte() { Nr = 17, Index = 0x20AD, Name = "TORQUE CONTROL", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // Five codes are allowed: OFF, ON, then three option labels for codes 2 to 4.
            items.Add(new Byte() { Nr = 18, Index = 0x20AE, Name = "BRAKING TORQUE", Unit = "level", Description = "0: OFF 1: ON 2: OPTION #1 3: OPTION #2 4: OPTION #3", Min = 0, Max = 4, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; case 2: return "OPTION #1"; case 3: return "OPTION #2"; case 4: return "OPTION #3"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // With a 0.1 factor on the UShort, the Max of 32000 corresponds to 3200.0.
            items.Add(new UShort() { Nr = 19, Index = 0x20C0, Name = "RS* AT 25DEG  MO", Unit = "", Description = "", Min = 0, Max = 32000, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 0.1 });//Scale = 0.1 ***
            // The two inductance values are unscaled UShorts from 0 to 32000.
            items.Add(new UShort() { Nr = 20, Index = 0x5107, Name = "LD*INDUCTANCE UH", Unit = "", Description = "", Min = 0, Max = 32000, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new UShort() { Nr = 21, Index = 0x5108, Name = "LQ*INDUCTANCE UH", Unit = "", Description = "", Min = 0, Max = 32000, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // The description's 510/255 reduces to a factor of 2, so raw 255 corresponds to 510 A.
            items.Add(new Byte() { Nr = 22, Index = 0x20C1, Name = "ID RMS MAX", Unit = "A", Description = "scaling = value * 510 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            // Min and Max span the full signed 16-bit range, so every value a Short can hold
            // passes the limits.
            items.Add(new Short() { Nr = 23, Index = 0x5120, Name = "CUR.ANGLE GAIN", Unit = "", Description = "", Min = -32768, Max = 32767, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // With the 0.1 factor, the signed raw range spans -3276.8° to 3276.7°.
            items.Add(new Short() { Nr = 24, Index = 0x5121, Name = "CUR.ANGLE OFFSET", Unit = "°", Description = "", Min = -32768, Max = 32767, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 0.1 });//Scale = 0.1 ***
            // This uses the same ×2 rule as ID RMS MAX: raw 100 corresponds to 200.
            items.Add(new Byte() { Nr = 25, Index = 0x20C2, Name = "MAX FLUX WB/1000", Unit = "", Description = "scaling = value * 510 / 255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            // The delegate scales by 0.01, and the "0.##" format drops trailing zeros. Raw 150
            // shows as "1.5", raw 100 as "1" and raw 123 as "1.23".
            items.Add(new Byte() { Nr = 26, Index = 0x5118, Name = "ANTICLUNK TIME", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Func = delegate (byte? value) { return String.Format("{0:0.##}", Math.Round((float)value.Value * 0.01, 2)); } });//Scale = 0.01 ***
            // The ramp starts at raw 1, and with the 0.1 factor its range is 0.1 to 25.5.
            items.Add(new Byte() { Nr = 27, Index = 0x5119, Name = "ANTICLUNK RAMP", Unit = "", Description = "", Min = 1, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 0.1 });//Scale = 0.1 ***
            items.Add(new Byte() { Nr = 28, Index = 0x50FE, Name = "ABS.SENS. ACQ.ID", Unit = "A", Description = "", Min = 1, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // With Min 10 and a 0.1 factor, the speed range is 1.0 Hz to 25.5 Hz.
            items.Add(new Byte() { Nr = 29, Index = 0x50A7, Name = "ABS.SENS.ACQ.SPD", Unit = "Hz", Description = "", Min = 10, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 0.1 });
            // The current-loop proportional and integral gains from here to Nr 38 are raw bytes
            // with no scale. Only KP GAIN IQSP RES is limited, to 0 to 9.
            items.Add(new Byte() { Nr = 30, Index = 0x511A, Name = "KP GAIN IQSP L", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 31, Index = 0x5117, Name = "KP GAIN IQSP H", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 32, Index = 0x5132, Name = "KP GAIN IQSP RES", Unit = "level", Description = "", Min = 0, Max = 9, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 33, Index = 0x5149, Name = "KP GAIN IQSP Q.", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 34, Index = 0x511B, Name = "KI GAIN IQSP SM", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 35, Index = 0x511C, Name = "KI GAIN IQSP LA", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 36, Index = 0x511D, Name = "KI GAIN IQSP RIL", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 37, Index = 0x511E, Name = "KI GAIN IQSP STO", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 38, Index = 0x511F, Name = "KI GAIN IQSP ROL", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // This cutback is a plain percentage from 0 to 100.
            items.Add(new Byte() { Nr = 39, Index = 0x5133, Name = "KI G.IQ.CTB HSPD", Unit = "%", Description = "", Min = 0, Max = 100, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // The four VQSP/VDSP gains apply the ×2 factor from their description, so raw 255
            // corresponds to 510.
            items.Add(new Byte() { Nr = 40, Index = 0x510F, Name = "KP GAIN VQSP", Unit = "", Description = "scaling = value * 510 /255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            items.Add(new Byte() { Nr = 41, Index = 0x5110, Name = "KI GAIN VQSP", Unit = "", Description = "scaling = value * 510 /255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            items.Add(new Byte() { Nr = 42, Index = 0x5111, Name = "KP GAIN VDSP", Unit = "", Description = "scaling = value * 510 /255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            items.Add(new Byte() { Nr = 43, Index = 0x5112, Name = "KI GAIN VDSP", Unit = "", Description = "scaling = value * 510 /255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 2 });
            // The two weakening gains are unscaled bytes.
            items.Add(new Byte() { Nr = 44, Index = 0x5113, Name = "KP GAIN WEAK", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 45, Index = 0x5114, Name = "KI GAIN WEAK", Unit = "", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 46, Index = 0x20CA, Name = "FREQMAX FOR IMAX", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // Each of the three current limits uses factor 4 (1020/255), so raw 255 means 1020 A.
            // Each is paired with the frequency on the following line; the third frequency is
            // capped at 250 rather than 255.
            items.Add(new Byte() { Nr = 47, Index = 0x20CB, Name = "IQMAX1", Unit = "A", Description = "scaling = value * 1020 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 48, Index = 0x20CC, Name = "FREQ1 FOR IQMAX1", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 49, Index = 0x20CD, Name = "IQMAX2", Unit = "A", Description = "scaling = value * 1020 A/ 255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 50, Index = 0x20CE, Name = "FREQ2 FOR IQMAX2", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 51, Index = 0x20CF, Name = "IQMAX3", Unit = "A", Description = "scaling = value * 1020 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 52, Index = 0x20D0, Name = "FREQ3 FOR IQMAX3", Unit = "Hz", Description = "", Min = 0, Max = 250, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // The braking set repeats the traction layout: a frequency first, then three
            // current/frequency pairs with the same factor 4 and the same 250 cap on the last
            // frequency.
            items.Add(new Byte() { Nr = 53, Index = 0x2070, Name = "FREQ IMAX BRK", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 54, Index = 0x2071, Name = "IQMAX1 BRK", Unit = "A", Description = "scaling = value * 1020 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 55, Index = 0x2072, Name = "FREQ1 IQ1 BRK", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 56, Index = 0x2073, Name = "IQMAX2 BRK", Unit = "A", Description = "scaling = value * 1020 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 57, Index = 0x2074, Name = "FREQ2 IQ2 BRK", Unit = "Hz", Description = "", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 58, Index = 0x2075, Name = "IQMAX3 BRK", Unit = "A", Description = "scaling = value * 1020 A/255", Min = 0, Max = 255, Menu = "HARDWARE SETTING", Subindex_R = 1, Scale_Factor = 4 });
            items.Add(new Byte() { Nr = 59, Index = 0x2076, Name = "FREQ3 IQ3 BRK", Unit = "Hz", Description = "", Min = 0, Max = 250, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // Overmodulation is an unscaled percentage that runs from 50 to 180, so it can exceed
            // 100.
            items.Add(new Byte() { Nr = 60, Index = 0x20EE, Name = "OVERMODULATION", Unit = "%", Description = "", Min = 50, Max = 180, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            // Both rotation rows map 0 and 1 to "OPTION #1" and "OPTION #2", so each label is one
            // higher than its code.
            items.Add(new Byte() { Nr = 61, Index = 0x50C3, Name = "ROTATION CW MOT", Unit = "", Description = "0: OPTION #1 1: OPTION #2", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OPTION #1"; case 1: return "OPTION #2"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            items.Add(new Byte() { Nr = 62, Index = 0x50B7, Name = "ROTATION CW POS", Unit = "", Description = "0: OPTION #1 1: OPTION #2", Min = 0, Max = 1, Menu = "HARDWARE SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OPTION #1"; case 1: return "OPTION #2"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
            // The two pole-pair counts are unscaled and limited to 1 to 28.
            items.Add(new Byte() { Nr = 63, Index = 0x50E0, Name = "MOTOR P. PAIRS 1", Unit = "", Description = "", Min = 1, Max = 28, Menu = "HARDWARE SETTING", Subindex_R = 1 });
            items.Add(new Byte() { Nr = 64, Index = 0x50E1, Name = "MOTOR P. PAIRS 2", Unit = "", Description = "", Min = 1, Max = 28, Menu = "HARDWARE SETTING", Subindex_R = 1 });
        }

        /// <summary>
        /// Fills HYDRO SETTING with three entries, Nr 1 to 3, all read at subindex 1.
        /// </summary>
        private static void Init_HydroSetting(List<Base> items)
        {
          items.Add(new Byte() { Nr = 1, Index = 0x50CD, Name = "DC PUMP", Unit = "", Description = "0: OFF 1: ON", Min = 0, Max = 1, Menu = "HYDRO SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "OFF"; case 1: return "ON"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
          // With the 0.1 factor, raw 0 to 200 is shown as 0.0 to 20.0.
          items.Add(new Byte() { Nr = 2, Index = 0x50D6, Name = "HYDRO TIME", Unit = "", Description = "", Min = 0, Max = 200, Menu = "HYDRO SETTING", Subindex_R = 1, Scale_Factor = 0.1 });
          // Codes 0 to 4 map to NONE, KEYON, RUNNING and two option labels. Codes 3 and 4 read
          // "OPTION #1" and "OPTION #2".
          items.Add(new Byte() { Nr = 3, Index = 0x50D7, Name = "HYDRO FUNCTION", Unit = "level", Description = "0: NONE 1: KEYON 2: RUNNING 3: OPTION #1 4: OPTION #2", Min = 0, Max = 4, Menu = "HYDRO SETTING", Scale_Func = delegate (byte? value) { if (value.HasValue) { switch (value.GetValueOrDefault()) { case 0: return "NONE"; case 1: return "KEYON"; case 2: return "RUNNING"; case 3: return "OPTION #1"; case 4: return "OPTION #2"; } } return value.ToString(); }, Subindex_R = 1, Edit_Type = EditType.Select });
        }
    }
}
