// Stand-in for the maker's name check: a name is valid when a Windows file name can hold every
// character and none is above 255.
using System.Linq;

namespace IxmelorUtils
{
    /// <summary>
    /// Checks names for illegal and wide characters.
    /// </summary>
    public class IxmelorValidCharCheck
    {
        private static readonly char[] InvalidFileNameChars =
            "<>:\"/\\|?*".ToCharArray().Concat(Enumerable.Range(0, 32).Select(i => (char)i)).ToArray();

        /// <summary>
        /// Gets the message naming the characters the last check found.
        /// </summary>
        public string InvalidCharactersMsg { get; private set; }

        /// <summary>
        /// False when the name holds an illegal or wide character.
        /// </summary>
        public bool CheckValidAndWideCharacters(string name)
        {
            var found = name.Where(c => InvalidFileNameChars.Contains(c) || c > 255).Distinct().ToArray();
            InvalidCharactersMsg = found.Length == 0
                ? string.Empty
                : "Invalid characters: " + string.Join(" ", found.Select(c => c < 32 ? string.Format("0x{0:X2}", (int)c) : c.ToString()));
            return found.Length == 0;
        }
    }
}
