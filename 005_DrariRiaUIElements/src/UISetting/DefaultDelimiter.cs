/*
 * Supplies two fixed delimiter sets. Each read builds a new array, so a caller's changes never
 * persist.
 */
namespace DrariRia.UIElements.UISetting
{
    public class DefaultDelimiter
    {
        public static char[] Delimiter
        {
            get { return ",;.".ToCharArray(); }
        }

        public static char[] ProgramDelimiter
        {
            get { return "|^".ToCharArray(); }
        }
    }
}
