/*
 * Holds a name, value and unit for one item of logbook error detail.
 */
namespace Gui.Controls.Simple.Logbook.Error
{
    public class Info
    {
        public string Name { get; set; } = string.Empty;
        public object Value { get; set; } = 0;
        public string Unit { get; set; } = string.Empty;
        /// <summary>
        /// The constructor overwrites the initializers, so a null argument leaves that property
        /// null.
        /// </summary>
        public Info(string name, object value, string unit)
        {
            this.Name = name;
            this.Value = value;
            this.Unit = unit;
        }
    }
}
