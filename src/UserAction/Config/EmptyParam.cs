/*
 * Declares a parameter type that holds no data and only has an empty public constructor.
 */
using Ixxat.Vci4;
using Ixxat.Vci4.Bal;
using Ixxat.Vci4.Bal.Can;
using System.Windows.Forms;
using Newtonsoft.Json;


namespace UserAction.Config
{
    public class EmptyParam
    {
        public EmptyParam()
        {
        }
    }

}
