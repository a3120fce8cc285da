/*
 * Shared limits; FILENAMEMAXLEN bounds the FileName and BlockName setters.
 */
namespace SybeRex
{
    static class Constants
    {
        public const int PLCSWVersionMin = 10000;
        public const int PLCSWVersionMax = 20000;

        public const int FILENAMEMAXLEN = 30;
    }
}
