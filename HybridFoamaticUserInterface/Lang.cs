/*
 * Holds the shared ResourceManager that every localized string lookup goes through, loaded from
 * the HybridFoamaticTool assembly.
 */
using System.Resources;
using System.Reflection;

namespace HybridFoamaticUserInterface
{
    internal class Lang
    {
        /// <summary>
        /// Stays null until changeLanguage runs, so that call must come before any GetString
        /// lookup.
        /// </summary>
        internal static ResourceManager rm;
        static Assembly assembly = Assembly.Load("HybridFoamaticTool");

        internal static void changeLanguage(int langswitch)
        {
            // 0 and any unknown value load English; only 1 loads Danish.
            switch (langswitch)
            {
                case 0:
                    rm = new ResourceManager("HybridFoamaticUserInterface.Language.English", assembly);
                    break;
                case 1:
                    rm = new ResourceManager("HybridFoamaticUserInterface.Language.Danish", assembly);
                    break;
                default:
                    rm = new ResourceManager("HybridFoamaticUserInterface.Language.English", assembly);
                    break;
            }
        }
    }
}
