/*
 * Describes what may be done with one component of one GUI object: view, edit or execute, each
 * false unless it is set to true.
 */
namespace Security.GuiPolicy
{
    public class Right
    {
        public string objectname { set; get; } = string.Empty;

        public string componentname { set; get; } = string.Empty;

        public bool View_Right { set; get; }

        public bool Edit_Right { get; set; }

        public bool Execute_Right { get; set; }

        public override string ToString()
        {
            // Produces one line of comma-separated name: value pairs.
            return string.Empty +
                $"objectname: {objectname}," +
                $"componentname: {componentname}," +
                $"View_Right: {View_Right}," +
                $"Edit_Right: {Edit_Right}," +
                $"Execute_Right: {Execute_Right}";
        }
    }
}
