/*
 * Supplies a sample active port item: function 7, index 1.
 */
namespace HybridFoamaticUserInterface
{
    class IODefault
    {
        public static IOPortItem portDemo()
        {
            return new IOPortItem { portActive = true, portFunction = 7, portIndex = 1 };
        }
    }

}
