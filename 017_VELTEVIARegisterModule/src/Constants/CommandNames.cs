/*
 * Extends the shared command name constants with two register module command names.
 */
namespace VELTEVIA.RegisterModule.Constants
{
    public class CommandNames : global::VELTEVIA.Common.Constants.CommandNames
    {
        public const string ViewRegister = "ViewRegister";
        public const string StyleEditor = "StyleEditor";
    }
}
