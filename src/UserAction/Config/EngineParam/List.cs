/*
 * Reads engine parameters from the engine into a shared static list and writes them back,
 * reporting progress and messages through State. Each Task.Run body first gets the engine
 * released, or for WriteItems opened through the bootloader. It then walks Items in order and
 * checks the cancellation token before each item. ReadItems fills Value and Initialized, and
 * ActualizeItemsIndex refreshes each Index from Nr. WriteItems sends only items that are
 * initialized and not read-only, records each outcome in AccessHistory.Catche.Parameter_Results,
 * and finishes by saving the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gui.Notify;

namespace UserAction.Config.EngineParam
{
    public static class List
    {
        /// <summary>
        /// Shared by every method here and by callers; the background tasks iterate it with
        /// foreach, so adding or removing items while a task runs makes that loop throw.
        /// </summary>
        public static List<Base> Items { get; set; } = new List<Base>();

        public static Task<List<Base>> ReadItems( CancellationToken cancel )
        {
            return Task.Run( ( ) =>
                             {
                                 // Without a successful release no parameter is read, and the task
                                 // logs the failure and yields null.
                                 if ( Devices.Engine.Release.Release_Engine( ) )
                                 {
                                     int s = 1;
                                     foreach ( Base i_param in Items )
                                     {
                                         try
                                         {
                                             // The token is checked only between items; a read
                                             // already under way runs under its own timeout token
                                             // below.
                                             cancel.ThrowIfCancellationRequested( );
                                         }
                                         catch
                                         {
                                             State.AddMessage( Localization.Manager.GetText( "ReadItems_task_cancelled" ) );
                                             State.SetProgress( 0 , Items.Count );
                                             // Cancelling yields null rather than the partly read
                                             // list, although earlier items already carry their
                                             // new values.
                                             return null;
                                         }
                                         // Progress counts from 1, so the third of ten items
                                         // reports 3 of 10.
                                         State.SetProgress( s , Items.Count );
                                         // Blocks this worker thread for 10 ms before each read.
                                         Task.Delay( 10 ).Wait( );
                                         // Each read gets a fresh 500 ms timeout token instead of
                                         // the caller's token.
                                         byte[] param = Parameter.Read_Engine_Parameter( i_param.Index , i_param.Subindex_R ,
                                                                                         new CancellationTokenSource( 500 ).Token );
                                         //Timeout: 0.5 Sekunden reichen eigentlich - aber getestet, dass auch lange Wartezeiten wege mehr Rücklesefehlern führt.
                                         if ( param == null )
                                         {
                                             State.AddErrMessage( string.Format( Localization.Manager.GetText( "Could_not_read_the_parameter_0" ) ,
                                                                                 i_param.Name ) );
                                             // A failed read resets the item rather than keeping
                                             // its previous value.
                                             i_param.Reset( );
                                         }
                                         else
                                         {
                                             // The first four bytes of the response are skipped
                                             // and the rest becomes the item's value, so a
                                             // six-byte reply leaves two value bytes.
                                             i_param.Value = param.Skip( 4 ).ToArray( );
                                             i_param.Initialized = true;
                                         }
                                         s++;
                                     }

                                     State.SetProgress( 0 , Items.Count );
                                     // Returns the same shared list instance, not a copy.
                                     return Items;
                                 }
                                 State.AddErrMessage( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 AccessHistory.Log.Error( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 return null;
                             } );
        }

        /// <summary>
        /// Reads one parameter. Unlike ReadItems it uses the caller's token for the read itself,
        /// and it neither marks the item initialized nor resets it on failure.
        /// </summary>
        public static Task<bool> ReadItem( Base param , CancellationToken cancel )
        {
            return Task.Run( ( ) =>
                             {
                                 if ( Devices.Engine.Release.Release_Engine( ) )
                                 {
                                     try
                                     {
                                         cancel.ThrowIfCancellationRequested( );
                                     }
                                     catch
                                     {
                                         State.AddMessage( Localization.Manager.GetText( "Read_of_the_parameter_is_cancelled" ) );
                                         // Progress is reset on cancel even though this method
                                         // never advances it.
                                         State.SetProgress( 0 , Items.Count );
                                         return false;
                                     }
                                     byte[] param_data = Parameter.Read_Engine_Parameter( param.Index , param.Subindex_R , cancel );
                                     if ( param_data == null )
                                     {
                                         State.AddErrMessage( string.Format( Localization.Manager.GetText( "Could_not_read_the_parameter_0" ) , param.Name ) );
                                         return false;
                                     }
                                     // Uses the same four-byte header skip as ReadItems.
                                     param.Value = param_data.Skip( 4 ).ToArray( );
                                     return true;
                                 }
                                 State.AddErrMessage( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 AccessHistory.Log.Error( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 return false;
                             } );
        }

        /// <summary>
        /// Refreshes each item's Index by reading it through Nr. Unlike ReadItems it keeps going
        /// after a failed read and reports false at the end.
        /// </summary>
        public static Task<bool> ActualizeItemsIndex( CancellationToken cancel )
        {
            return Task.Run( ( ) =>
                             {
                                 if ( Devices.Engine.Release.Release_Engine( ) )
                                 {
                                     int s = 1;
                                     bool result = true;
                                     foreach ( Base i_param in Items )
                                     {
                                         try
                                         {
                                             cancel.ThrowIfCancellationRequested( );
                                         }
                                         catch
                                         {
                                             State.AddMessage( Localization.Manager.GetText( "ActualizeItemsIndex_task_cancelled" ) );
                                             State.SetProgress( 0 , Items.Count );
                                             return false;
                                         }
                                         State.SetProgress( s , Items.Count );
                                         Task.Delay( 10 ).Wait( );
                                         // Uses the caller's token, so cancelling can also
                                         // interrupt a read in progress.
                                         byte[] param = Parameter.Read_Engine_Parameter_Index( i_param.Nr , cancel );
                                         if ( param == null )
                                         {
                                             State.AddErrMessage( string.Format( Localization.Manager.GetText( "Could_not_read_the_parameter_index_0" ) ,
                                                                                 i_param.Name ) );
                                             // The item keeps its old Index.
                                             result = false;
                                         }
                                         else
                                         {
                                             // Bytes 4 and 5 of the reply form the index in the
                                             // platform's byte order; on a little-endian machine
                                             // 0x34, 0x12 gives 0x1234.
                                             i_param.Index = BitConverter.ToUInt16( param.Skip( 4 ).Take( 2 ).ToArray( ) , 0 );
                                         }
                                         s++;
                                     }

                                     State.SetProgress( 0 , Items.Count );
                                     return result;
                                 }
                                 State.AddErrMessage( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 AccessHistory.Log.Error( Localization.Manager.GetText( "Command_Release_Engine_fails" ) );
                                 return false;
                             } );
        }

        public static Task<bool> WriteItems( CancellationToken  cancel )
        {
            return Task.Run( ( ) =>
                             {
                                 State.AddMessage( Localization.Manager.GetText( Localization.Manager.GetText( "OPEN_the_engine" ) ) );
                                 // If opening the engine fails, the task returns false without an
                                 // error message of its own.
                                 if ( Devices.Engine.Bootloader.Write_Open_Engine( cancel ) )
                                 {
                                     State.AddMessage( Localization.Manager.GetText( Localization.Manager.GetText( "Write_parameters" ) ) );
                                     // The shared results dictionary is cleared on each run, so it
                                     // only holds this run's outcomes.
                                     Dictionary<string , bool> res = AccessHistory.Catche.Parameter_Results;
                                     res.Clear( );

                                     bool result = true;
                                     int s = 1;
                                     foreach ( Base i_param in Items )
                                     {
                                         try
                                         {
                                             cancel.ThrowIfCancellationRequested( );
                                         }
                                         catch
                                         {
                                             State.AddMessage(
                                                              Localization.Manager.GetText(
                                                                                           Localization.Manager.GetText( "WriteItems_task_cancelled" ) ) );
                                             State.SetProgress( 0 , Items.Count );
                                             // A cancel returns before Write_Save_Engine, so
                                             // parameters already written are not saved by this
                                             // run.
                                             return false;
                                         }

                                         State.SetProgress( s , Items.Count );
                                         Task.Delay( 10 ).Wait( );

                                         // Uninitialized and read-only items are skipped with a
                                         // note; they neither make the result false nor get a
                                         // result entry.
                                         if ( i_param.Initialized )
                                         {
                                             if ( !i_param.ReadOnly )
                                             {
                                                 //Release um 3 und mehr Parameter gleich schreiben zu können (max pro 2 Sekunden)
                                                 if ( !Devices.Engine.Release.Release_Engine( )
                                                      || !Parameter.Write_Engine_Parameter( i_param.Index , i_param.Subindex_W ,
                                                                                            i_param.Value , cancel ) )
                                                 {
                                                     State.AddErrMessage( string.Format( Localization.Manager.GetText(
                                                                                                                      "Could_not_write_the_parameter_0" ) ,
                                                                                         i_param.Name ) );
                                                     result = false;
                                                     // Dictionary.Add throws on a repeated key, so two
                                                     // items with the same Name fault the task here.
                                                     res.Add( i_param.Name , false );
                                                 }
                                                 else
                                                 {
                                                     res.Add( i_param.Name , true );
                                                 }
                                             }
                                             else
                                             {
                                                 State.AddMessage( string.Format( Localization.Manager.GetText(
                                                                                                              "Parameter_0_is_Read_Only_and_can_not_be_send_to_engine" ) ,
                                                                                  i_param.Name ) );
                                             }
                                         }
                                         else
                                         {
                                             State.AddMessage( string.Format( Localization.Manager.GetText(
                                                                                                          "Parameter_0_is_not_initialized_and_can_not_be_send_to_engine" ) ,
                                                                              i_param.Name ) );
                                         }
                                         s++;
                                     }
                                     State.AddMessage( Localization.Manager.GetText( Localization.Manager.GetText( "save_the_engine" ) ) );
                                     // Saving runs after the loop even when some writes failed,
                                     // and its outcome is recorded under the localized save text.
                                     if ( !Devices.Engine.Bootloader.Write_Save_Engine( cancel ) )
                                     {
                                         result = false;
                                         res.Add( Localization.Manager.GetText( Localization.Manager.GetText( "save_the_engine" ) ) , false );
                                     }
                                     else
                                     {
                                         res.Add( Localization.Manager.GetText( Localization.Manager.GetText( "save_the_engine" ) ) , true );
                                     }

                                     State.SetProgress( 0 , Items.Count );
                                     return result;
                                 }
                                 return false;
                             } );
        }

        /// <summary>
        /// Writes one parameter; unlike WriteItems it neither opens nor releases the engine itself.
        /// </summary>
        public static Task<bool> WriteItem( Base param , CancellationToken cancel )
        {
            return Task.Run( ( ) =>
                             {
                                 State.AddMessage( Localization.Manager.GetText( Localization.Manager.GetText( "Write_parameter" ) ) );
                                 bool result = true;
                                 try
                                 {
                                     cancel.ThrowIfCancellationRequested( );
                                 }
                                 catch
                                 {
                                     State.AddMessage( Localization.Manager.GetText( Localization.Manager.GetText(
                                                                                                                  "Write_of_the_parameter_is_cancelled"
                                                                                                                 ) ) );
                                     State.SetProgress( 0 , Items.Count );
                                     return false;
                                 }
                                 // A read-only parameter logs an error but leaves result true.
                                 if ( !param.ReadOnly )
                                 {
                                     if ( !Parameter.Write_Engine_Parameter( param.Index , param.Subindex_W , param.Value ,
                                                                             cancel ) )
                                     {
                                         State.AddErrMessage( string.Format( Localization.Manager.GetText(
                                                                                                         "Could_not_write_the_parameter_0" ) ,
                                                                             param.Name ) );
                                         result = false;
                                     }
                                 }
                                 else
                                 {
                                     State.AddErrMessage( string.Format( Localization.Manager.GetText(
                                                                                                      "Parameter_0_is_Read_Only_and_can_not_be_send_to_engine" ) ,
                                                                         param.Name ) );
                                 }
                                 return result;
                             } );
        }

        /// <summary>
        /// Sets the first item whose Name matches exactly; returns false when no item matches or
        /// when that item's SetValue rejects the text.
        /// </summary>
        public static bool SetValueByName( string name , String value )
        {
            foreach ( Base i_param in Items )
            {
                if ( i_param.Name == name )
                {
                    return i_param.SetValue( value );
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first exact, case-sensitive match, or null.
        /// </summary>
        public static Base GetItemByName( string name )
        {
            foreach ( Base i_param in Items )
            {
                if ( i_param.Name == name )
                {
                    return i_param;
                }
            }
            return null;
        }
    }
}
