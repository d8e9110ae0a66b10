using System;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// A source of lines for an importer: HasMore reads ahead, Next returns the line read.
    /// </summary>
    public interface IImporterInput : IDisposable
    {
        bool HasMore();

        string Next();
    }
}
