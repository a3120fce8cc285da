/*
 * Defines a class holding one public integer field and an empty constructor.
 */
namespace SybeRex
{
    public class Helper
    {
        public int id;

        /// <summary>
        /// Sets nothing, so id starts at zero.
        /// </summary>
        public Helper() { }
    }
}
