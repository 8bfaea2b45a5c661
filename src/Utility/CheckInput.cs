/*
 * Checks that a string holds only uppercase hexadecimal digits and colons; lowercase letters fail
 * and an empty string passes.
 */
using System.Linq;

namespace Utility {
    class CheckInput {
        public static bool CompareInput(string _Input) {
            char[] _char = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', ':' };
            for (int i = 0; i < _Input.Length; i++) {
                if (!_char.Contains(_Input[i])) {
                    return false;
                }
            }
            return true;
        }

    }
}
