/*
 * Bootloader file version: the given text plus ".tmp" goes to FileVersion.
 */
namespace UserAction.Update
{
    public class BootloaderVersion : Utility.FileVersion
    {
        public BootloaderVersion(string version_text) : base(version_text + ".tmp"){}
    }
}
